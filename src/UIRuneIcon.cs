/*
 * Shows a rune's color on a UI sprite: setting RuneType stores it and immediately swaps the sprite
 * name, while Refresh blanks the sprite.
 */
using UnityEngine;

public class UIRuneIcon : MonoBehaviour {

    public UISprite RuneTypeIcon;
    private Record_Rune_Info.eType runeType = Record_Rune_Info.eType.red;

    /// <summary>
    /// Write-only, and each assignment redraws, so RuneTypeIcon must be set first.
    /// </summary>
    public Record_Rune_Info.eType RuneType {
        set { runeType = value; Update_TypeIcon(); }
    }

    void OnDestroy() {
        RuneTypeIcon = null;
    }

    private void Update_TypeIcon() {
        // Types other than red, green and blue leave the sprite unchanged.
        switch (runeType) {
            case Record_Rune_Info.eType.red:
            RuneTypeIcon.spriteName = "rune_r4";
            break;

            case Record_Rune_Info.eType.green:
            RuneTypeIcon.spriteName = "rune_g4";
            break;

            case Record_Rune_Info.eType.blue:
            RuneTypeIcon.spriteName = "rune_b4";
            break;
        }
    }

    public void Refresh() {
        RuneTypeIcon.spriteName = string.Empty;
    }
}
