/*
 * Shows one entry of the link-invitation list: the invited user's nickname, profile image, the
 * sender reward state and a readable text for the sender reward. UpdateInfo fills the name and
 * state labels, then calls UpdateReward, which parses the reward JSON and builds its text. For
 * timed items, ConvertPeriod turns a count of hours into day and hour text. UpdateInfoTest fills
 * the same labels with fixed sample values.
 */
using UnityEngine;
using System.Text;

public class UIButton_kakao_LinkInvite : cUIScrollListBase
{
    /// <summary>
    /// The invitation entry to show; UpdateInfo does nothing while it is null.
    /// </summary>
    public KakaoInvitationStates.State KakaoInvitationUser;
    public UILabel label_Name;
    public UILabel label_Join;
    public UILabel label_Reward;
    public GameObject sprite_User_Image;

    /// <summary>
    /// Holds the reward parsed by UpdateReward and is replaced on every call.
    /// </summary>
    private AttachedItemJson attachItem = new AttachedItemJson();

    /// <summary>
    /// Clears the label and image references after the base cleanup. The invitation entry and
    /// attachItem are left as they are.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        label_Name = null;
        label_Join = null;
        label_Reward = null;
        sprite_User_Image = null;
    }

    public void UpdateInfo()
    {
        if (KakaoInvitationUser == null)
        {
            return;
        }

        // Skips work while the link-invite list is hidden, so the labels keep their previous text.
        if (PanelRoot.Get<UIPanel_Community>().KakaoFriendsLinkInvite.gameObject.activeSelf == false)
        {
            return;
        }
        label_Name.text = string.Empty;
        label_Join.text = string.Empty;

        label_Name.text = KakaoInvitationUser.nickName;

        // The two known states get localized text; any other value is shown as the raw string from
        // the invitation data.
        if (KakaoInvitationUser.senderRewardState.Equals("REWARDED"))
        {
            label_Join.text = LocaleString.Find("Lobby.Community.kakao.LinkInvate.REWARDED");
        }
        else if (KakaoInvitationUser.senderRewardState.Equals("WAIT"))
        {
            label_Join.text = LocaleString.Find("Lobby.Community.kakao.LinkInvate.WAIT");
        }
        else
        {
            label_Join.text = KakaoInvitationUser.senderRewardState;
        }

        UpdateReward();
        // UpdateReward catches its own exceptions, so the profile image is set even when the
        // reward fails to parse.
        sprite_User_Image.GetComponent<ImageDownLoader>().URL = KakaoInvitationUser.profileImageUrl;
    }

    void UpdateReward()
    {
        // The label is cleared before the try block, so any parse or lookup failure leaves it
        // empty and only logs the exception message.
        label_Reward.text = string.Empty;
        try
        {
            string str = string.Empty;

            // senderReward is JSON that LitJson reads into AttachedItemJson. The type field picks
            // the display format and index selects a sub-kind or table record. amount is a count,
            // or a number of hours for the potion and daily types.
            attachItem = LitJson.JsonMapper.ToObject<AttachedItemJson>(KakaoInvitationUser.senderReward);

            // Types with no case here leave str empty, so the label shows nothing.
            switch ((AttachedItemJson.E_Type)attachItem.type)
            {
                case AttachedItemJson.E_Type.Gold:
                    str = attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gold");
                    break;
                case AttachedItemJson.E_Type.Gemstone:
                    str = attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gem");
                    break;
                // Picks the locale key by index and falls back to index 0 when it is missing. For
                // example, index 3 uses Mail.Gacha.Hero.3 if present, else Mail.Gacha.Hero.0. The
                // package and rune gacha cases follow the same pattern.
                case AttachedItemJson.E_Type.HeroGachaGrade:
                    string gachaTierKey = string.Empty;
                    if (LocaleString.Has("Mail.Gacha.Hero." + attachItem.index))
                    {
                        gachaTierKey = LocaleString.Find("Mail.Gacha.Hero." + attachItem.index);
                    }
                    else
                    {
                        gachaTierKey = LocaleString.Find("Mail.Gacha.Hero." + 0);
                    }

                    str = gachaTierKey + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                    break;
                case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel:
                    str = LocaleString.Find("Shop.MaxLevelRandomHeroGacha") + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                    break;
                case AttachedItemJson.E_Type.HeroGachaIndex:
                    // When no hero record matches the index, str stays empty.
                    Record_Hero_Info hero = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", attachItem.index) as Record_Hero_Info;
                    if (hero != null)
                    {
                        str = hero.Name + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                    }
                    break;
                case AttachedItemJson.E_Type.HeroPackage:
                    string heroTierKey = string.Empty;
                    if (LocaleString.Has("Mail.Package.Hero." + attachItem.index))
                    {
                        heroTierKey = LocaleString.Find("Mail.Package.Hero." + attachItem.index);
                    }
                    else
                    {
                        heroTierKey = LocaleString.Find("Mail.Package.Hero." + 0);
                    }

                    str = heroTierKey + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                    break;
                case AttachedItemJson.E_Type.RunePackage:
                    string runeTierKey = string.Empty;
                    if (LocaleString.Has("Mail.Package.Rune." + attachItem.index))
                    {
                        runeTierKey = LocaleString.Find("Mail.Package.Rune." + attachItem.index);
                    }
                    else
                    {
                        runeTierKey = LocaleString.Find("Mail.Package.Rune." + 0);
                    }

                    str = runeTierKey + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                    break;
                case AttachedItemJson.E_Type.Point:
                    // For points, index is read as E_PointType; values with no case leave str
                    // empty.
                    switch ((AttachedItemJson.E_PointType)attachItem.index)
                    {
                        case AttachedItemJson.E_PointType.Stamina:
                            str = attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Stamina");
                            break;
                        case AttachedItemJson.E_PointType.FriendShipPoint:
                            str = LocaleString.Find("Shop.FriendShipPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint");
                            break;
                        case AttachedItemJson.E_PointType.HonorPoint:
                            str = LocaleString.Find("Shop.HonorPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint");
                            break;
                        case AttachedItemJson.E_PointType.RandEvolutionTicket:
                            str = LocaleString.Find("Shop.RandomEvolutionTicket") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount");
                            break;
                    }
                    break;
                case AttachedItemJson.E_Type.RuneGacha:
                    string gachaRunekey = string.Empty;
                    if (LocaleString.Has("Mail.Gacha.Rune." + attachItem.index))
                    {
                        gachaRunekey = LocaleString.Find("Mail.Gacha.Rune." + attachItem.index);
                    }
                    else
                    {
                        gachaRunekey = LocaleString.Find("Mail.Gacha.Rune." + 0);
                    }

                    str = gachaRunekey + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                    break;
                case AttachedItemJson.E_Type.RuneIndex:
                    // When no rune record matches, str stays empty; otherwise the record's NameKey
                    // is localized.
                    Record_Rune_Info rune = GameKernel.GameDatabase.FindRecord("Table_Rune_Info", attachItem.index) as Record_Rune_Info;
                    if (rune != null)
                    {
                        str = LocaleString.Find(rune.NameKey) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                    }

                    break; 
                case AttachedItemJson.E_Type.StaminaPotion:
                    // Timed items pass amount through ConvertPeriod as a number of hours.
                    string staimanadisplay = ConvertPeriod(attachItem.amount);
                    str = LocaleString.Find("Shop.Mail.StaminaPotion") + staimanadisplay;
                    break;
                case AttachedItemJson.E_Type.ExpPotion:
                    string expPotiondisplay = ConvertPeriod(attachItem.amount);
                    str = LocaleString.Find("Shop.Mail.ExpPotion") + expPotiondisplay;
                    break;
                case AttachedItemJson.E_Type.GoldPotion:
                    string goldPotiondisplay = ConvertPeriod(attachItem.amount);
                    str = LocaleString.Find("Shop.Mail.GoldPotion") + goldPotiondisplay;
                    break;
                case AttachedItemJson.E_Type.DailyGemPotion:
                    string gemPotiondisplay = ConvertPeriod(attachItem.amount);
                    str = LocaleString.Find("Shop.Mail.GemPotion") + gemPotiondisplay;
                    break;
                case AttachedItemJson.E_Type.DailyHeroGachaGrade:
                    string DailyGradedisplay = ConvertPeriod(attachItem.amount);
                    str = LocaleString.Find("Shop.Mail.DailyHeroGacha") + DailyGradedisplay;
                    break;
                case AttachedItemJson.E_Type.Clan:
                    // For clan rewards, index is read as E_GuildType; any other value leaves str
                    // empty.
                    switch ((AttachedItemJson.E_GuildType)attachItem.index)
                    {
                        case AttachedItemJson.E_GuildType.GuildPoint:
                            str = LocaleString.Find("Shop.GuildPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint");
                            break;
                        case AttachedItemJson.E_GuildType.LoyaltyPoint:
                            str = LocaleString.Find("Shop.LoyaltyPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint");
                            break;
                    }
                    break;
            }

            label_Reward.text = str;

        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }


    }

    /// <summary>
    /// Splits hours into whole days and remaining hours and leaves out zero parts. For example, 50
    /// gives "2" plus Day then "2" plus Hour, 24 gives "1" plus Day, and 5 gives "5" plus Hour.
    /// Zero or negative input gives an empty string.
    /// </summary>
    private string ConvertPeriod(int i_period)
    {
        StringBuilder strBuilder = new StringBuilder();
        int day = i_period / 24;     // 일
        int hour = i_period % 24;    // 시간

        if (day > 0)
        {
            strBuilder.Append(day.ToString());
            strBuilder.Append(LocaleString.Find("Common.Day"));
        }

        if (hour > 0)
        {
            strBuilder.Append(hour.ToString());
            strBuilder.Append(LocaleString.Find("Common.Hour"));
        }
 
        return strBuilder.ToString();
    }

    //test code
    public void UpdateInfoTest()
    {
        // Fills the labels with fixed sample text regardless of KakaoInvitationUser, but only
        // while the link-invite list is visible.
        if (PanelRoot.Get<UIPanel_Community>().KakaoFriendsLinkInvite.gameObject.activeSelf == false)
        {
            return;
        }

        label_Name.text = string.Empty;
        label_Join.text = string.Empty;
        label_Reward.text = string.Empty;

        label_Name.text = "테스트 닉네임";
        label_Join.text = "가입";
        label_Reward.text = "젬스톤 20개";
        sprite_User_Image.GetComponent<ImageDownLoader>().URL = "http://images.example/test/profile.png";
    }
}
