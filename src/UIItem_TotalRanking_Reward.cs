/*
 * Displays one reward row of a ranking-reward table. The property setters only store their values,
 * so UpdateInfo must be called afterwards to draw anything. When IsDimension is true, the gem
 * count moves into the dimension group, which can also show a dimension-stone count. Otherwise
 * only the gem group is shown. Both layouts write the rank, a localized description, the medal
 * rank and the medal sprite.
 */
using UnityEngine;

public class UIItem_TotalRanking_Reward : cUIScrollListBase {

    public UILabel label_Rank;
    public UILabel label_RankDesc;
    public UILabel label_Gem;
    public UILabel label_MedalRank;
    public UISprite sprite_medal;
    public GameObject medal;
    public GameObject GemObject;
    public GameObject DimensionObject;
    public UILabel label_DimensionStone;
    public UILabel label_Gem_Dimension;
    public GameObject SpriteDimension;
    int rank;
    int rewardCount;
    int rewardCountDimension;
    int medalRank;
    string rankDescKey = string.Empty;
    /// <summary>
    /// "no" means the row has no medal; UpdateInfo hides the medal object for that value.
    /// </summary>
    string medalName = "no";

    public int Rank
    {
        get { return rank; }
        set
        {
            rank = value;

        }
    }

    public int RewardCount
    {
        get { return rewardCount; }
        set
        {
            rewardCount = value;
        }
    }

    public int RewardCountDimension
    {
        get { return rewardCountDimension; }
        set
        {
            rewardCountDimension = value;
        }
    }

    public string RankDescKey
    {
        get { return rankDescKey; }
        set
        {
            rankDescKey = value;
        }
    }
    public int MedalRank
    {
        get { return medalRank; }
        set
        {
            medalRank = value;
        }
    }
    public string MedalName
    {
        get { return medalName; }
        set { medalName = value; }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        label_Rank = null;
        label_RankDesc = null;
        label_Gem = null;
        label_MedalRank = null;
        sprite_medal = null;
        medal = null;
        label_DimensionStone = null;
        GemObject = null;
        DimensionObject = null;
    }

    public void UpdateInfo(bool IsDimension = false)
    {
        if (IsDimension == true)
        {
            GemObject.SetActive(false);
            DimensionObject.SetActive(true);
            label_Gem_Dimension.text = "x" + rewardCount.ToString();
            // With a dimension count of 0 or less, the stone line is hidden and the group moves to
            // local y -18. A count of 5 shows "x5" and puts the group back at y 0.
            if (rewardCountDimension <= 0)
            {
                label_DimensionStone.text = string.Empty;
                SpriteDimension.gameObject.SetActive(false);
                DimensionObject.transform.SetLocalY(-18f);
            }
            else
            {
                label_DimensionStone.text = "x" + rewardCountDimension.ToString();
                SpriteDimension.gameObject.SetActive(true);
                DimensionObject.transform.SetLocalY(0f);
            }
            label_Rank.text = rank.ToString();
            label_RankDesc.text = LocaleString.Find(rankDescKey);

            // A medal rank of 0 leaves the label blank; 3, for example, shows "3".
            if (medalRank == 0)
            {
                label_MedalRank.text = string.Empty;
            }
            else
            {
                label_MedalRank.text = medalRank.ToString();
            }

            // Any name other than "no" is used as the medal sprite name directly.
            if (!medalName.Equals("no"))
            {
                medal.SetActive(true);
                sprite_medal.spriteName = medalName;
            }
            else
            {
                medal.SetActive(false);
            }

        }
        else
        {
            GemObject.SetActive(true);
            DimensionObject.SetActive(false);
            label_Gem.text = "x" + rewardCount.ToString();
            label_Rank.text = rank.ToString();
            label_RankDesc.text = LocaleString.Find(rankDescKey);

            if (medalRank == 0)
            {
                label_MedalRank.text = string.Empty;
            }
            else
            {
                label_MedalRank.text = medalRank.ToString();
            }

            if (!medalName.Equals("no"))
            {
                medal.SetActive(true);
                sprite_medal.spriteName = medalName;
            }
            else
            {
                medal.SetActive(false);
            }
        }
    }
}
