/*
 * Shows the reward for completing a wave. Assigning waveCompleteReward redraws the item. A null
 * reward hides both rune icons and clears the text. A rune reward is looked up in Table_Rune_Info
 * by its value. Gold runes use the big icon and other runes the small one, and the opposite icon
 * is hidden. Reward types other than Rune leave the display unchanged.
 */
using UnityEngine;

public class UIItem_WaveCompleteReward : cUIScrollListBase {

    public UITextureFromAssetBundle sprite_Rune;
    public UITextureFromAssetBundle sprite_BigRune;

    public GameObject rune;
    public GameObject rune_big;

    public UIClassIcon_Rune runeClass;
    public UIClassIcon_Rune runeClass_big;

    public UILabel label_Name;
    public UILabel label_Desc;

    private Record_WaveCompleteReward m_waveCompleteReward;
    public Record_WaveCompleteReward waveCompleteReward
    {
        get { return m_waveCompleteReward; }
        set
        {
            m_waveCompleteReward = value;
            UpdateInfo();
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        sprite_Rune = null;
        sprite_BigRune = null;

        rune = null;
        rune_big = null;

        runeClass = null;
        runeClass_big = null;

        label_Name = null;
        label_Desc = null;

        m_waveCompleteReward = null;

    }

    public void UpdateInfo()
    {
        if (waveCompleteReward == null)
        {
            rune.SetActive(false);
            rune_big.SetActive(false);
            label_Name.text = string.Empty;
            label_Desc.text = string.Empty;
            return;
        }

        if (waveCompleteReward.type == Record_WaveCompleteReward.eRewardType.Rune)
        {
            Record_Rune_Info rune_info = GameKernel.GameDatabase.FindRecord("Table_Rune_Info", waveCompleteReward.value) as Record_Rune_Info;

            // When no rune record is found, the method returns and whatever the previous reward
            // drew stays on screen.
            if (rune_info == null)
                return;

            label_Name.text = rune_info.Name;
            label_Desc.text = rune_info.desc;



            if (rune_info.Type == Record_Rune_Info.eType.gold)
            {
                // SetActive is called only when the state actually changes. The other icon is
                // hidden before this one is filled and shown.
                if (rune.activeSelf == true)
                {
                    rune.SetActive(false);
                }

                sprite_BigRune.spriteName = rune_info.SpriteName;
                runeClass_big.RuneClassMax = (int)rune_info.ClassMax;
                runeClass_big.RuneClass = (int)rune_info.Class;

                if (rune_big.activeSelf == false)
                {
                    rune_big.SetActive(true);
                }
            }
            else
            {
                if (rune_big.activeSelf == true)
                {
                    rune_big.SetActive(false);
                }

                sprite_Rune.spriteName = rune_info.SpriteName;
                runeClass.RuneClassMax = (int)rune_info.ClassMax;
                runeClass.RuneClass = (int)rune_info.Class;

                if (rune.activeSelf == false)
                {
                    rune.SetActive(true);
                }
            }
        }
    }
}
