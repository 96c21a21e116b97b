/*
 * Shows one soul stone store entry for a hero class and opens the selection gacha panel when
 * tapped. UpdateInfo fills the labels from storeSoulStoneHeroList and places the soul stone icon
 * to the left of the price text. The click handler passes the same entry on to
 * UIPanel_SoulStoneSelectGacha.
 */
using UnityEngine;

public class UIItem_SoulStoneShop : MonoBehaviour
{
    public UILabel label_Title;
    public UILabel label_Desc;
    public UILabel label_SubDesc;

    public GameObject soulstone;
    public UISprite sprite_soulstone;
    public UILabel label_soulstone;

    public UIClassIcon classIcon;

    public Store_SoulStoneHeroList storeSoulStoneHeroList { get; set; }

    private void OnDestroy()
    {
        label_Title = null;
        label_Desc = null;
        label_SubDesc = null;
        soulstone = null;
        sprite_soulstone = null;
        label_soulstone = null;
        classIcon = null;
        storeSoulStoneHeroList = null;
    }

    public void UpdateInfo()
    {
        // Title and description are cleared first, so a missing entry leaves them blank.
        label_Title.text = string.Empty;
        label_Desc.text = string.Empty;

        if (storeSoulStoneHeroList == null)
            return;

        // 영혼석
        label_soulstone.text = string.Format("{0:#,0}", storeSoulStoneHeroList.SoulStone);

        float width;
        // Places the icon to the left of the label's left edge: the label's x, minus half its
        // scaled width, minus the icon's scale. For example, x 100, scale 1, width 40 and icon
        // scale 24 give 56.
        width = label_soulstone.transform.localPosition.x -
                label_soulstone.transform.localScale.x * label_soulstone.relativeSize.x * 0.5f - sprite_soulstone.transform.localScale.x;
        sprite_soulstone.transform.localPosition = new Vector3(width, sprite_soulstone.transform.localPosition.y, sprite_soulstone.transform.localPosition.z);

        // 선택 영웅 직업군 표기.
        label_Title.text = string.Format(LocaleString.Find(storeSoulStoneHeroList.TitleKey), storeSoulStoneHeroList.Class);

        // The description pattern receives SelectCount, then Class twice.
        label_Desc.text = string.Format(LocaleString.Find(storeSoulStoneHeroList.DescKey),
                                        storeSoulStoneHeroList.SelectCount, storeSoulStoneHeroList.Class, storeSoulStoneHeroList.Class);

        if(!string.IsNullOrEmpty(storeSoulStoneHeroList.SubDescKey))
            label_SubDesc.text = LocaleString.Find(storeSoulStoneHeroList.SubDescKey);
        else
            label_SubDesc.text = string.Empty;

        classIcon.SetHeroClass(storeSoulStoneHeroList.Class, storeSoulStoneHeroList.Class);
    }

    private void OnClick_SelectHero()
    {
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (storeSoulStoneHeroList == null)
            return;

        // The entry is handed over before UpdateInfo is called on the shown panel.
        PanelRoot.Show<UIPanel_SoulStoneSelectGacha>().storeSoulStoneHeroList = storeSoulStoneHeroList;
        PanelRoot.Show<UIPanel_SoulStoneSelectGacha>().UpdateInfo();
    }
}
