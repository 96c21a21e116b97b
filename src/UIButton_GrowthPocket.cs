/*
 * One button on the growth pocket panel, its kind set by the serialized index cast to
 * Player_Info.eGrowthPocketIndex. Awake and UseTheExp run Initialize, which reads the owned count
 * from Player_Info. An empty potion kind is grayed and made unclickable, and an empty crystal kind
 * switches to its buy view. Otherwise a Setting method for the kind fills the labels, the exp
 * value and the localized button name. Crystal kinds show their EXP as a percentage of a console
 * maximum. The owning panel calls Update_Crystal_Timer for the remaining buff time, and sets
 * Crystal_Price before InitCystalPrice shows the price.
 */
using UnityEngine;
using System;
using System.Text;


public class UIButton_GrowthPocket : MonoBehaviour
{
    #region 상수 정의
    /// <summary>
    /// Number of decimal places kept when the crystal percentage is truncated.
    /// </summary>
    private const int i_Decimalpoint = 3;

    //하루가 넘어가는 기준의 시간
    private const int DayChangeHour = 24;
    #endregion

    #region UI 변수
    /// <summary>
    /// Cast to eGrowthPocketIndex in every Initialize call.
    /// </summary>
    [SerializeField] int index;

    public UILabel label_Item_Name;

    /// <summary>
    /// 버튼의 스프라이트 id 순서는 평범, 희귀, 유니크, 히든
    /// </summary>
    public UISprite sprite_Button;

    public UISprite sprite_Item;

    public UISprite sprite_Selected;

    public UILabel label_Item_Count;

    public UISprite sprite_Progress_Background;

    public UISlider progress_Exp_current;

    public UILabel label_Exp_current;

    public UILabel label_crystal_Timer;


    public UILabel label_crystal_Price;

    public GameObject obj_Before_Buy_Crystal;

    public GameObject obj_After_Buy_Crystal;
    #endregion

    #region 내부연산 변수들
    /// <summary>
    /// 크리스탈 20일 가격
    /// </summary>
    private float fCrystal_Price;

    /// <summary>
    /// 성장 주머니 갯 수
    /// </summary>
    private int iGrowth_Pocket_Current_Count;

    /// <summary>
    /// 선택되었는지 여부 bool 값
    /// </summary>
    private bool bIsSelected;

    /// <summary>
    /// 성장 주머니 경험치 수치
    /// <para>크리스탈이면 % 사용에 쓰이는 여유 수치 (EXP)</para>
    /// <para>나머지 성장 포션은 주머니 갯 수.</para>
    /// </summary>
    private int iGrowth_Pocket_Current_Exp_Max;

    /// <summary>
    /// 버튼에 쓰이는 일본어 / 영어 / 한글 이름
    /// </summary>
    private string strButtonName;

    /// <summary>
    /// (성장 크리스탈 / 빅 성장 크리스탈) 버프 정보
    /// </summary>
    private BuffInfo buff_Info;
    #endregion

    /// <summary>
    /// Holds eCrystal only until Awake; Initialize overwrites it from index.
    /// </summary>
    private Player_Info.eGrowthPocketIndex growthIndex = Player_Info.eGrowthPocketIndex.eCrystal;
    #region 프로퍼티 값
    /// <summary>
    /// Write-only; the price label changes only when InitCystalPrice next runs.
    /// </summary>
    public float Crystal_Price
    {
        set { fCrystal_Price = value; }
    }
    /// <summary>
    /// 선택되었는지 여부 bool 값
    /// </summary>
    public bool IsSelected
    {
        get
        {
            return bIsSelected;
        }
        set
        {
            // The overlay is optional; a missing sprite only skips the visual change.
            bIsSelected = value;
            
            if (null != sprite_Selected)
                sprite_Selected.gameObject.SetActive(bIsSelected);
        }
    }

    /// <summary>
    /// 성장 주머니 경험치 수치
    /// <para>크리스탈이면 % 사용에 쓰이는 여유 수치 (EXP)</para>
    /// <para>나머지 성장 포션은 주머니 갯 수.</para>
    /// </summary>
    public int Growth_Pocket_Current_Exp_Max
    {
        // For crystal kinds this is the EXP read from Player_Info; for potion kinds it is the
        // console maximum for that kind, not the owned count.
        get { return iGrowth_Pocket_Current_Exp_Max; }
    }

    public Player_Info.eGrowthPocketIndex GrowthIndex
    {
        get { return growthIndex; }
    }

    /// <summary>
    /// 버튼에 쓰이는 일본어 / 영어 / 한글 이름
    /// </summary>
    public string ButtonName
    {
        get { return strButtonName; }
    }
    #endregion

    #region 로직 함수
    void Awake()
    {
        Initialize();

    }

	void OnDestroy()
	{
		label_Item_Name = null;
		sprite_Button = null;
		sprite_Item = null;
		sprite_Selected = null;
		label_Item_Count = null;
		sprite_Progress_Background = null;
		progress_Exp_current = null;
		label_Exp_current = null;
		label_crystal_Timer = null;
		label_crystal_Price = null;
		obj_Before_Buy_Crystal = null;
		obj_After_Buy_Crystal = null;
	}
    private void Initialize()
    {
        // Recast on every call, so a changed index takes effect on the next refresh.
        growthIndex = (Player_Info.eGrowthPocketIndex)index;

        iGrowth_Pocket_Current_Count = Player_Info.instance.GetGrowth_Pocket_Current_Count(growthIndex);

        // With nothing owned, the exp value and button name keep their earlier values (0 and null
        // on the first call).
        if (0 >= iGrowth_Pocket_Current_Count)
        {
            if (null != sprite_Selected)
                sprite_Selected.gameObject.SetActive(false);

            if (growthIndex != Player_Info.eGrowthPocketIndex.eCrystal && growthIndex != Player_Info.eGrowthPocketIndex.eBigCrystal)
            {
                if (null != sprite_Button)
                    sprite_Button.color = Color.gray;

                if (null != sprite_Item)
                    sprite_Item.color = Color.gray;

                // Disabling UIButtonMessage and UIButtonScale stops the click message and the
                // press scaling; both components must be present on this object.
                this.gameObject.GetComponent<UIButtonMessage>().enabled = false;
                this.gameObject.GetComponent<UIButtonScale>().enabled = false;

                if (null != label_Item_Count)
                {
                    label_Item_Count.text = "x [327732]0";
                    label_Item_Count.color = Color.gray;
                }
            }
            else
            {
                if (null != obj_After_Buy_Crystal)
                    obj_After_Buy_Crystal.SetActive(false);

                if (null != obj_Before_Buy_Crystal)
                    obj_Before_Buy_Crystal.SetActive(true);
            }
            return;
        }

        // Kinds not listed here leave the labels untouched.
        switch (growthIndex)
        {
            case Player_Info.eGrowthPocketIndex.eCrystal:
                SettingCrystal();
                break;
            case Player_Info.eGrowthPocketIndex.eBigCrystal:
                SettingBigCrystal();
                break;
            case Player_Info.eGrowthPocketIndex.eNormal:
                SettingNormal();
                break;
            case Player_Info.eGrowthPocketIndex.eRare:
                SettingRare();
                break;
            case Player_Info.eGrowthPocketIndex.eUnique:
                SettingUnique();
                break;
            case Player_Info.eGrowthPocketIndex.eHighest:
                SettingHighest();
                break;
        }
    }
    private void SettingCrystal()
    {
        // Here the exp field holds the raw EXP rather than a cap.
        iGrowth_Pocket_Current_Exp_Max = Player_Info.instance.Growth_Crystal_Current_EXP;

        float f_per = 0;
        float f_feedper = 0;

        if (null != obj_After_Buy_Crystal)
            obj_After_Buy_Crystal.SetActive(true);

        if (null != obj_Before_Buy_Crystal)
            obj_Before_Buy_Crystal.SetActive(false);

        if (null != label_Exp_current)
        {
            // f_per is only computed when the label exists, so without a label the slider below is
            // set to 0.
            if (0 < iGrowth_Pocket_Current_Exp_Max)
            {
                // Percentage of the console maximum; e.g. 1234 EXP of 100000 gives 1.234.
                f_per = ((float)iGrowth_Pocket_Current_Exp_Max / ConsoleValue.Find("GrowthCrystalMax")) * 100;

                // Truncates to 3 decimals: 1.2345 * 1000 = 1234.5, cast to 1234, then divided back
                // to 1.234.
                f_feedper = (int)(f_per * Mathf.Pow(10, i_Decimalpoint)) / Mathf.Pow(10, i_Decimalpoint);

                // Values under 0.001% would truncate to 0, so the step is retried with 5 decimals:
                // 0.0005 * 100000 = 50, divided back to 0.0005.
                if(f_feedper == 0)
                    f_feedper = (int)(f_per * Mathf.Pow(10, (i_Decimalpoint + 2))) / Mathf.Pow(10, (i_Decimalpoint + 2));

                label_Exp_current.text = f_feedper.ToString() + "%";
            }
            else
                label_Exp_current.text = iGrowth_Pocket_Current_Exp_Max.ToString() + "%";
        }

        if (null != progress_Exp_current)
            progress_Exp_current.sliderValue = f_per * 0.01f;

        strButtonName = LocaleString.Find("Shop.GrowthCrystal");
    }

    private void SettingBigCrystal()
    {
        // Follows the same steps as SettingCrystal, measured against BigGrowthCrystalMax.
        iGrowth_Pocket_Current_Exp_Max = Player_Info.instance.Big_Growth_Crystal_Current_EXP;

        float f_per = 0;
        float f_feedper = 0;

        if (null != obj_After_Buy_Crystal)
            obj_After_Buy_Crystal.SetActive(true);

        if (null != obj_Before_Buy_Crystal)
            obj_Before_Buy_Crystal.SetActive(false);

        if (null != label_Exp_current)
        {
            if (0 < iGrowth_Pocket_Current_Exp_Max)
            {
                f_per = ((float)iGrowth_Pocket_Current_Exp_Max / ConsoleValue.Find("BigGrowthCrystalMax")) * 100;

                f_feedper = (int)(f_per * Mathf.Pow(10, i_Decimalpoint)) / Mathf.Pow(10, i_Decimalpoint);

                if (f_feedper == 0)
                    f_feedper = (int)(f_per * Mathf.Pow(10, (i_Decimalpoint + 2))) / Mathf.Pow(10, (i_Decimalpoint + 2));

                label_Exp_current.text = f_feedper.ToString() + "%";
            }
            else
                label_Exp_current.text = iGrowth_Pocket_Current_Exp_Max.ToString() + "%";
        }

        if (null != progress_Exp_current)
            progress_Exp_current.sliderValue = f_per * 0.01f;

        strButtonName = LocaleString.Find("Shop.BigGrowthCrystal");
    }

    private void SettingNormal()
    {
        if (null != label_Item_Count)
            label_Item_Count.text = string.Format("x [7FEC7F]{0}", iGrowth_Pocket_Current_Count);

        // The cast to int drops any fraction of the console value; the other potion kinds do the
        // same.
        iGrowth_Pocket_Current_Exp_Max = (int)ConsoleValue.Find("GrowthNormalPotionMax");

        strButtonName = LocaleString.Find("Shop.GrowthNormal");
    }

    private void SettingRare()
    {
        if (null != label_Item_Count)
            label_Item_Count.text = string.Format("x [7FEC7F]{0}", iGrowth_Pocket_Current_Count);

        iGrowth_Pocket_Current_Exp_Max = (int)ConsoleValue.Find("GrowthRarePotionMax");

        strButtonName = LocaleString.Find("Shop.GrowthRare");

    }

    private void SettingUnique()
    {
        if (null != label_Item_Count)
            label_Item_Count.text = string.Format("x [7FEC7F]{0}", iGrowth_Pocket_Current_Count);

        iGrowth_Pocket_Current_Exp_Max = (int)ConsoleValue.Find("GrowthUniquePotionMax");

        strButtonName = LocaleString.Find("Shop.GrowthUnique");
    }

    private void SettingHighest()
    {
        if (null != label_Item_Count)
            label_Item_Count.text = string.Format("x [7FEC7F]{0}", iGrowth_Pocket_Current_Count);

        iGrowth_Pocket_Current_Exp_Max = (int)ConsoleValue.Find("GrowthHighestPotionMax");

        strButtonName = LocaleString.Find("Shop.GrowthHighest");
    }

    /// <summary>
    /// 크쇼 상점에서 크리스탈을 구입하면 해당 창을 갱신 해주기 위한 함수
    /// </summary>
    public void UseTheExp(int TotalUseExpOrPostionCount)
    {
        // The argument replaces the stored value for this kind; it is not subtracted from it.
        switch (growthIndex)
        {
            case Player_Info.eGrowthPocketIndex.eCrystal:
                Player_Info.instance.Growth_Crystal_Current_EXP = TotalUseExpOrPostionCount;
                break;
            case Player_Info.eGrowthPocketIndex.eBigCrystal:
                Player_Info.instance.Big_Growth_Crystal_Current_EXP = TotalUseExpOrPostionCount;
                break;
            case Player_Info.eGrowthPocketIndex.eNormal:
                Player_Info.instance.Growth_Potion_Noraml_Count = TotalUseExpOrPostionCount;
                break;
            case Player_Info.eGrowthPocketIndex.eRare:
                Player_Info.instance.Growth_Potion_Rare_Count = TotalUseExpOrPostionCount;
                break;
            case Player_Info.eGrowthPocketIndex.eUnique:
                Player_Info.instance.Growth_Potion_Unique_Count = TotalUseExpOrPostionCount;
                break;
            case Player_Info.eGrowthPocketIndex.eHighest:
                Player_Info.instance.Growth_Potion_Highest_Count = TotalUseExpOrPostionCount;
                break;
        }

        // Initialize re-reads the count, so the button shows the new value and goes gray if it
        // reached 0.
        Initialize();
    }

    /// <summary>
    /// 성장 크리스탈의 경우 버프창에서 갯수를 검색해서 넣어줄 수 있다.
    /// </summary>
    public void Update_Crystal_Timer()
    {
        // Cleared on each call, so a lookup from an earlier call is never reused.
        buff_Info = null;

        // Without a timer label nothing here runs, including the price and deselection updates.
        if (null != label_crystal_Timer)
        {
            //전혀 가지고 있지 않을때는 크리스탈 가격을 갱신해준다.
            if (Player_Info.instance.GetGrowth_Pocket_Current_Count(growthIndex) <= 0)
            {
                if (null != obj_Before_Buy_Crystal)
                {
                    // If the buy view is already active the method returns, so the price and
                    // deselection run once per change to empty; with no buy-view object they run
                    // on every call.
                    if (obj_Before_Buy_Crystal.activeSelf)
                        return;

                    obj_Before_Buy_Crystal.SetActive(true);
                }

                if (null != obj_After_Buy_Crystal)
                    obj_After_Buy_Crystal.SetActive(false);

                InitCystalPrice();

                // A selected item that ran out is deselected, and the panel's chosen hero list is
                // cleared.
                if (bIsSelected)
                {
                    IsSelected = false;
                    if (PanelRoot.Contains<UIPanel_GrowthPocket>())
                    {
                        PanelRoot.Get<UIPanel_GrowthPocket>().ClearAllChoicedHeroList();
                    }
                }
                return;
            }

            // Only crystal kinds look up a buff; every other kind keeps null and shows the None
            // text.
            switch (growthIndex)
            {
                case Player_Info.eGrowthPocketIndex.eCrystal:
                    buff_Info = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.GrowthCrystal);
                    break;
                case Player_Info.eGrowthPocketIndex.eBigCrystal:
                    buff_Info = Player_Info.instance.Buff_UI_Mgr.FindShopBuffInfo(BuffInfo.FunctionType.BigGrowthCrystal);
                    break;
            }

            if (buff_Info != null)
            {
                if (buff_Info.IsActive())
                {
                    StringBuilder sb = new StringBuilder();
                    // Remaining time is measured against the local DateTime.Now.
                    TimeSpan remain_time = buff_Info.expire_time - DateTime.Now;


                    // Days are folded into hours (1 day 3 h gives 27), and each part that is zero
                    // is skipped: 27 h 5 min 0 s shows hours and minutes only, and all zeros give
                    // an empty label.
                    int i_Time = remain_time.Days * DayChangeHour;
                    i_Time += remain_time.Hours;
                    //RemainTime 
                    if (i_Time != 0)
                    {
                        sb.Append(i_Time.ToString());
                        sb.Append(LocaleString.Find("Common.Hour"));
                        sb.Append(" ");
                    }

                    if (remain_time.Minutes != 0)
                    {
                        sb.Append(remain_time.Minutes.ToString());
                        sb.Append(LocaleString.Find("Common.Minute"));
                        sb.Append(" ");
                    }

                    if (remain_time.Seconds != 0)
                    {
                        sb.Append(remain_time.Seconds.ToString());
                        sb.Append(LocaleString.Find("Common.Second"));
                    }
                    label_crystal_Timer.text = sb.ToString();
                }
                else
                {
                    // A buff that exists but is inactive shows the same None text as a missing
                    // buff.
                    label_crystal_Timer.text = LocaleString.Find("Shop.GrowthCrystal.None");
                }
            }
            else
            {
                label_crystal_Timer.text = LocaleString.Find("Shop.GrowthCrystal.None");
            }
        }
    }

    /// <summary>
    /// 성장 크리스탈의 경우 가격을 넣어준다.
    /// </summary>
    public void InitCystalPrice()
    {
        if (null != label_crystal_Price)
        {
            // Reads fCrystal_Price, so Crystal_Price must be set before this is called.
            label_crystal_Price.text = string.Format(LocaleString.Find("Shop.GrowthTicketPrice"), fCrystal_Price);
        }
    }
    #endregion
}
