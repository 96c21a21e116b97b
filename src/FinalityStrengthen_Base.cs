/*
 * Fills the strengthen screen's base view for the hero that UIPanel_FinalityStrengthen currently
 * targets: the party slot, the name, five stat labels, and a grid with one stamp item per step.
 * Coroutine_RefreshBaseInfo is the entry point. It blocks touch and shows the sync loading panel,
 * then calls UpdateTargetHeroInfo and then rebuilds the stamp list. That order matters because the
 * list reads targetHeroSlot.heroInfo, which UpdateTargetHeroInfo assigns. Rebuilding always clears
 * the grid's old children before adding new ones.
 */
using UnityEngine;
using System.Collections;

public class FinalityStrengthen_Base : MonoBehaviour
{
    public UILabel HeroName;

    public enum eStatus
    {
        HpMax, AttackPower, DefensivePower, MagicPower, MagicDefensivePower
    };

    /// <summary>
    /// 그리드
    /// </summary>
    [SerializeField]
    private UIGrid Grid;
    /// <summary>
    /// 프리팹
    /// </summary>
    [SerializeField]
    private GameObject prefabItem;

    /// <summary>
    /// Holds each created stamp item at index step minus 1, so slot 0 is step 1; its length is
    /// STEP_MAX.
    /// </summary>
    private GameObject[] StempItemList = new GameObject[HeroEssenceStempInfoDesc.STEP_MAX];

    /// <summary>
    /// Indices 0 to 4 follow the eStatus order: HpMax, AttackPower, DefensivePower, MagicPower,
    /// MagicDefensivePower.
    /// </summary>
    public UILabel[] Status_Value = new UILabel[5];

    public UIItem_PartySlot targetHeroSlot;

    /// <summary>
    /// Drops the inspector and array references when the object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        Grid = null;
        prefabItem = null;
        StempItemList = null;
        HeroName = null;
        Status_Value = null;
        targetHeroSlot = null;
    }
    /// <summary>
    /// Copies the target hero into the slot and writes one label per stat. If there is no target
    /// hero, the slot and labels keep their previous contents.
    /// </summary>
    public void UpdateTargetHeroInfo()
    {
        HeroInfo targetHero = PanelRoot.Get<UIPanel_FinalityStrengthen>().TargetHeroInfo;
        if (targetHero != null)
        {
            targetHeroSlot.heroInfo = targetHero;
            targetHeroSlot.IsEmpty = false;
            targetHeroSlot.UpdateInfo();

            HeroName.text = targetHero.Name;

            // Each rate is the hero's stamp bonus for one option. A rate above zero adds a bonus
            // prefix to that label.
            float hpMaxRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
            float attackRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
            float defentRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
            float magicRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
            float magicDefRate = targetHero.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);

            // For example, hpMaxRate 5 and Hp 1200 produce "(+5%) 1200" wrapped in NGUI color
            // tags. A rate of 0 or less shows just "1200".
            if (0f < hpMaxRate)
            {
                Status_Value[0].text = "[00ff00](+" + hpMaxRate + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.Hp.ToString() + "[-]";
            }
            else
            {
                Status_Value[0].text = targetHeroSlot.heroInfo.Hp.ToString();
            }
            if (0f < attackRate)
            {
                Status_Value[1].text = "[00ff00](+" + attackRate + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.AttackPower.ToString() + "[-]";
            }
            else
            {
                Status_Value[1].text = targetHeroSlot.heroInfo.AttackPower.ToString();
            }
            if (0f < defentRate)
            {
                Status_Value[2].text = "[00ff00](+" + defentRate + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.DefensivePower.ToString() + "[-]";
            }
            else
            {
                Status_Value[2].text = targetHeroSlot.heroInfo.DefensivePower.ToString();
            }
            if (0f < magicRate)
            {
                Status_Value[3].text = "[00ff00](+" + magicRate + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.MagicPower.ToString() + "[-]";
            }
            else
            {
                Status_Value[3].text = targetHeroSlot.heroInfo.MagicPower.ToString();
            }
            if (0f < magicDefRate)
            {
                Status_Value[4].text = "[00ff00](+" + magicDefRate + "%)[-] [ff0000]" + targetHeroSlot.heroInfo.MagicDefensivePower.ToString() + "[-]";
            }
            else
            {
                Status_Value[4].text = targetHeroSlot.heroInfo.MagicDefensivePower.ToString();
            }
        }
    }

    /// <summary>
    /// Touch stays disabled and the loading panel stays visible until the list rebuild finishes, so
    /// the player cannot act on a half-built grid.
    /// </summary>
    public IEnumerator Coroutine_RefreshBaseInfo()
    {
        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();
        UpdateTargetHeroInfo();
        yield return StartCoroutine(Coroutine_CreateEssenceStempList());
        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);
    }

    /// <summary>
    /// Builds items for steps 1 to STEP_MAX. Its only yield is yield break, so all of its work runs
    /// in the frame it is started.
    /// </summary>
    private IEnumerator Coroutine_CreateEssenceStempList()
    {
        // Removes the previous items first; otherwise every refresh would add another full set to
        // the grid.
        DeleteAllList();
        HeroInfo targetHero = PanelRoot.Get<UIPanel_FinalityStrengthen>().TargetHeroInfo;
        for (int i = 0; i < HeroEssenceStempInfoDesc.STEP_MAX; i++)
        {
            int iStep = i + 1;
            GameObject Obj_StempInfo = NGUITools.AddChild(Grid.gameObject, prefabItem);
            // The D3 format pads the step to three digits, so step 7 becomes "EssenceStemp_007"
            // and names sort in step order.
            Obj_StempInfo.transform.name = string.Format("EssenceStemp_{0:D3}", iStep);
            UIItem_EssenceStempInfo script = Obj_StempInfo.GetComponent<UIItem_EssenceStempInfo>();
            bool isLock = false;
            // Locks steps 13 and above when the hero class, cast to int, is below 7. For example,
            // step 13 with class 6 is locked, while step 12 or class 7 is not.
            if (12 < iStep && 7 > (int)targetHero.recordHeroInfo.HeroDescInfo.Class) //stemp 13이상시
            {
                isLock = true;
            }
            EssenceStempOptionInfo ItemInfo = new EssenceStempOptionInfo();
            ItemInfo.Clear();
            ItemInfo.Step = iStep;
            ItemInfo.bLock = isLock;
            // EssenceStempList is keyed by step number. A step that is present counts as learned
            // and shows its stored option; a step that is absent shows option none with value 0.
            if (targetHero.EssenceStempList.ContainsKey(iStep))
            {
                ItemInfo.Option = targetHero.EssenceStempList[iStep].OptionType;
                ItemInfo.OptionValue = targetHero.EssenceStempList[iStep].OptionValue;
                ItemInfo.bLearn = true;
            }
            else
            {
                ItemInfo.Option = Record_HeroEssenceStempInfo.eOption.none;
                ItemInfo.OptionValue = 0f;
                ItemInfo.bLearn = false;
            }
            // Marks every step up to one past the hero's current EssenceStemp_Step as possible.
            // With EssenceStemp_Step 4, steps 1 to 5 are possible and step 6 onward are not. This
            // reads targetHeroSlot.heroInfo, so UpdateTargetHeroInfo must have run first.
            if (targetHeroSlot.heroInfo.EssenceStemp_Step + 1 >= ItemInfo.Step)
            {
                ItemInfo.bStempPossible = true;
            }
            else
            {
                ItemInfo.bStempPossible = false;
            }

            script.SetItemInfo(ItemInfo);
            StempItemList[i] = Obj_StempInfo;
        }
        // Tells the grid to lay out the newly added children.
        Grid.repositionNow = true;
        yield break;
    }

    /// <summary>
    /// Destroys every child of the grid. With no children it returns at once, before looking up the
    /// panel.
    /// </summary>
    private void DeleteAllList()
    {
        int count = Grid.transform.childCount;

        if (count <= 0) return;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid.gameObject);
        // Turns off widgetsAreStatic on the owning panel while children are destroyed, then
        // restores whatever value it had before.
        bool visibility = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // Runs from the last child to the first. DestroyImmediate removes a child right away, so
        // the remaining lower indices stay valid.
        for (int i = count - 1; i >= 0; --i)
        {
            Transform t = Grid.transform.GetChild(i);

            if (t == null) continue;

            GameObject go = t.gameObject;

            if (go == null) continue;

            NGUITools.DestroyImmediate(go);
        }
        // Unparents anything still under the grid after the loop.
        Grid.transform.DetachChildren();

        panel.widgetsAreStatic = visibility;
    }
}
