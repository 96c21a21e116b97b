/*
 * Holds at most one rune for a slot of a fixed type and swaps it so that the old rune's effects
 * are removed before the new rune's effects are added.
 */
using UnityEngine;

public class Rune_Slot {

    public Record_Rune_Info.eType slotType { get; protected set; }
    public Formula_Rune formulaRune { get; protected set; }

    public Rune_Slot(Record_Rune_Info.eType i_eSlotType) {
        slotType = i_eSlotType;
    }

    public enum eResult {
        success,
        invalidType,
        invalidRune,
        invalidSlot,
    }

    /// <summary>
    /// A null argument clears the slot. An invalid or wrong-type rune is rejected before anything
    /// changes, so the current rune stays active. Setting the same rune again deactivates and then
    /// reactivates it, with no net change.
    /// </summary>
    public eResult SetRune(Formula_Rune i_formulaRune) {
        if (i_formulaRune != null && i_formulaRune.isValid == false) {
            return eResult.invalidRune;
        }

        if (i_formulaRune != null && i_formulaRune.recordRuneInfo.Type != slotType) {
            return eResult.invalidType;
        }

        if (formulaRune != null) {
            formulaRune.Deactivate();
        }

        formulaRune = i_formulaRune;

        if (formulaRune != null) {
            formulaRune.Activate();
        }

        return eResult.success;
    }
}
