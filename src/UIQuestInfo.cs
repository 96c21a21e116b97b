/*
 * Drives one quest row: it looks up the quest by questIndex, fills the goal label, progress
 * slider, description and reward icons, and puts the action button into a claim, go-there,
 * in-progress or completed state. Start runs UpdateInfo and then the completed-daily and
 * completed-guild lookups; whichever of these finds a quest last is left in questInfo. UpdateInfo
 * hands each task to a renderer chosen by quest type. The daily and guild renderers also store the
 * task in questTaskItem, which Update re-renders about once a second to keep the midnight
 * countdown current, and which the button coroutine uses to decide where to send the player.
 * Pressing the button may first ask for a security password or refuse a stamina overflow, then
 * either claims the reward through QuestManager or opens the matching game screen and closes the
 * quest window.
 */
using System;
using UnityEngine;
using System.Text;
using GameKernel;

/// <summary>
/// Every inspector reference below must be assigned: the update methods call SetActive or set text
/// on them with no null checks.
/// </summary>
public class UIQuestInfo : MonoBehaviour
{
    public UILabel labelGoal;
    public UILabel labelDesc;
    public UILabel labelReward;
    public UILabel label_Btn_Reward;
    public UISlider ProgressBar;
    public UIButton button_reward;

    /// <summary>
    /// Reward-type icons. UpdateInfo and the completed-quest lookups switch them all off first,
    /// then the reward loops switch on one per reward type present.
    /// </summary>
    public GameObject gold;
    public GameObject gem;
    public GameObject loyalty;
    public GameObject karma;
    public GameObject stamina;
    public GameObject honer;
    public GameObject dimention;
    /// <summary>
    /// Completion stamp, shown by the daily and guild renderers when questInfo.IsVisible is false.
    /// </summary>
    public GameObject spriteComplete;

    /// <summary>
    /// Key for every QuestManager lookup and for the illust view. Start reads it at once, so it
    /// must already hold the right index then; Refresh_Info reads it again.
    /// </summary>
    public int questIndex;

    private QuestInfo questInfo;
    /// <summary>
    /// Last task passed to UpdateDailyInfo or UpdateGuildInfo. Update re-renders it, and the button
    /// coroutine switches on its Type to pick a destination screen.
    /// </summary>
    private QuestTask questTaskItem;
    /// <summary>
    /// Label colour for the claimable state, used by every renderer that enables the reward button.
    /// </summary>
    private Color goldColor = new Color(0.9294118f, 1.1294118f, 0.58431375f);

    /// <summary>
    /// Number of owned illustration heroes counted so far in the current UpdateInfo pass; reset to
    /// zero before each pass.
    /// </summary>
    private int heroCount;
    /// <summary>
    /// Starts equal to activeTime, so the first Update passes the throttle at once instead of
    /// waiting a second.
    /// </summary>
    private float delaTime = 1.0f;
    private float activeTime = 1.0f;
    void Start()
    {
        UpdateInfo();
        UpdateCompleteDailyQuest();
        UpdateCompleteGuildQuest();
    }

    void Update()
    {
        // Accumulates frame time and lets the rest of the method run about once per activeTime
        // seconds. Any excess above the threshold is dropped when the counter resets to zero.
        delaTime += Time.deltaTime;
        if(delaTime < activeTime)
        {
            return;
        }

        delaTime = 0;

        // Stays null until a daily or guild renderer has run, for example for normal or illust
        // quests.
        if (null == questTaskItem)
            return;
        
        // Only the two completion-type tasks are re-rendered, because their descriptions hold an
        // hours/minutes countdown that changes over time.
        if(questTaskItem.Type == Quest_Task.eType.dailyQuestComplete)
        {
            UpdateDailyInfo(questTaskItem);
        }
        else if (questTaskItem.Type == Quest_Task.eType.guild_QuestComplete)
        {
            UpdateGuildInfo(questTaskItem);
        }
    }

    /// <summary>
    /// Drops every reference this component holds when it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        labelGoal = null;
        labelDesc = null;
        labelReward = null;
        label_Btn_Reward = null;
        ProgressBar = null;
        button_reward = null;

        gold = null;
        gem = null;
        loyalty = null;
        karma = null;
        stamina = null;
        honer = null;
        spriteComplete = null;

        questInfo = null;
        dimention = null;
        questTaskItem = null;
    }

    /// <summary>
    /// Public entry for re-rendering. It reruns only UpdateInfo, not the completed-daily or
    /// completed-guild lookups that Start also runs.
    /// </summary>
    public void Refresh_Info()
    {
        UpdateInfo();
    }

    void UpdateCompleteDailyQuest()
    {
        // A completed daily quest with this index, if any, replaces whatever UpdateInfo loaded. If
        // none is found, the row stays as UpdateInfo left it.
        QuestInfo c_questInfo = QuestManager.instance.FindCompleteDailyQuestInfo(questIndex);
        
        if(c_questInfo == null)
            return;

        questInfo = c_questInfo;
        // Icons are cleared before the reward loop below switches on the matching ones.
        gold.SetActive(false);
        gem.SetActive(false);
        loyalty.SetActive(false);
        karma.SetActive(false);
        stamina.SetActive(false);
        honer.SetActive(false);
        spriteComplete.SetActive(false);
        dimention.SetActive(false);

        if(questInfo != null)
        {
            foreach(QuestTask qt in questInfo.TaskList)
            {
                // Sets each task's progress to its goal, so the label reads goal/goal and the
                // slider is full.
                qt.Progress = qt.Goal;
                UpdateDailyInfo(qt);
            }

            foreach(QuestReward re in questInfo.RewardList)
            {
                // The same label is overwritten on each pass, so it shows only the last reward's
                // value. For example, rewards of 500 gold then 10 gems show "10" with both icons
                // on.
                labelReward.text = re.Value.ToString("#,0");
                switch(re.Type)
                {
                    case Quest_Reward.eType.gold: gold.SetActive(true); break;
                    case Quest_Reward.eType.gem: gem.SetActive(true); break;
                    case Quest_Reward.eType.loyalty: loyalty.SetActive(true); break;
                    case Quest_Reward.eType.karma: karma.SetActive(true); break;
                    case Quest_Reward.eType.stamina: stamina.SetActive(true); break;
                    case Quest_Reward.eType.honor_point: honer.SetActive(true); break;
                    case Quest_Reward.eType.dimension_stone: dimention.SetActive(true); break;
                }
            }
        }
    }

    void UpdateCompleteGuildQuest()
    {
        // Guild counterpart of UpdateCompleteDailyQuest: same flow, but it renders tasks with
        // UpdateGuildInfo.
        QuestInfo c_questInfo = QuestManager.instance.FindCompleteGuildQuestInfo(questIndex);
        
        if(c_questInfo == null)
            return;

        questInfo = c_questInfo;
        gold.SetActive(false);
        gem.SetActive(false);
        loyalty.SetActive(false);
        karma.SetActive(false);
        stamina.SetActive(false);
        dimention.SetActive(false);
        spriteComplete.SetActive(false);

        if(questInfo != null)
        {
            foreach(QuestTask qt in questInfo.TaskList)
            {
                qt.Progress = qt.Goal;
                UpdateGuildInfo(qt);
            }

            foreach(QuestReward re in questInfo.RewardList)
            {
                labelReward.text = re.Value.ToString("#,0");
                switch(re.Type)
                {
                    case Quest_Reward.eType.gold: gold.SetActive(true); break;
                    case Quest_Reward.eType.gem: gem.SetActive(true); break;
                    case Quest_Reward.eType.loyalty: loyalty.SetActive(true); break;
                    case Quest_Reward.eType.karma: karma.SetActive(true); break;
                    case Quest_Reward.eType.stamina: stamina.SetActive(true); break;
                    case Quest_Reward.eType.honor_point: honer.SetActive(true); break;
                    case Quest_Reward.eType.dimension_stone: dimention.SetActive(true); break;
                }
            }
        }
    }

    /// <summary>
    /// Renderer for normal quests. It sets the goal text, slider and button state, then builds the
    /// description from the task's Desc template according to task type.
    /// </summary>
    void UpdateachieveInfo(QuestTask i_Item)
    {
        switch(i_Item.Type)
        {
            case Quest_Task.eType.account_lv_achieve: labelGoal.text = string.Empty; break;
            default:
                // The "#,0" format adds group separators, so Progress 1234 and Goal 5000 display
                // as "1,234/5,000".
                labelGoal.text = i_Item.Progress.ToString("#,0") + "/" + i_Item.Goal.ToString("#,0");
                break;
        }
        
        // Float division, so Progress 3 and Goal 10 give 0.3. UpdateInfo clamps Progress to Goal
        // first, which keeps this at or below 1.
        ProgressBar.sliderValue = ((float)i_Item.Progress / i_Item.Goal);
        

        // The button is pressable only when the reward can be claimed; otherwise it is disabled
        // with grey in-progress text.
        if(questInfo.IsEnableReward)
        {
            button_reward.isEnabled = true;
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestGetReward");
            label_Btn_Reward.color = goldColor;
        }
        else
        {
            button_reward.isEnabled = false;
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIng"); 
            label_Btn_Reward.color = Color.gray;
        }

        string szGoalDesc = string.Empty;
        // Desc is a template. Its {0}/{1} markers are swapped with literal String.Replace calls,
        // so a template without a marker is left unchanged.
        szGoalDesc = string.Copy(i_Item.Desc);

        switch(i_Item.Type)
        {
            case Quest_Task.eType.level_clear:
                {
                    // Target is a stage key. If no stage record is found, labelDesc is not touched
                    // and keeps its earlier text.
                    Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(i_Item.Target);
                    
                    if(stageInfo!= null)
                    {
                        // Stage MapIndex 3 with name "Forest" becomes "3.Forest" in place of {0}.
                        szGoalDesc = szGoalDesc.Replace("{0}", stageInfo.MapIndex+"."+stageInfo.Name);
                        labelDesc.text = szGoalDesc;
                    }
                    break;
                }
     
            case Quest_Task.eType.level_clear_boss:
                {
                    Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(i_Item.Target);
                    
                    if(stageInfo!= null)
                    {
                        szGoalDesc = szGoalDesc.Replace("{0}", stageInfo.Name);
                        szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                        labelDesc.text = szGoalDesc;
                    }
                    break;
                }
     
            case Quest_Task.eType.npc_kill:
                {
                    // Target is used as a key into the hero table, and the hero's name fills {0}.
                    // If the record is missing, labelDesc stays as it was.
                    Record_Hero_Info pInfo = (GameKernel.GameDatabase.FindRecord("Table_Hero_Info", i_Item.Target)) as Record_Hero_Info;
            
                    if(pInfo != null)
                    {
                        szGoalDesc = szGoalDesc.Replace("{0}", pInfo.Name);
                        szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                        labelDesc.text = szGoalDesc;
                    }
                    break;
                }
             
            // This case and the lv_achieve_1 to lv_achieve_7 cases below work the same way: Target
            // fills {0} and Goal fills {1}, both unformatted.
            case Quest_Task.eType.mix_achieve_max:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.lv_achieve_1:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.lv_achieve_2:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.lv_achieve_3:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.lv_achieve_4:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.lv_achieve_5:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.lv_achieve_6:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.lv_achieve_7:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            // Only Target is inserted here; Goal is not used in the text.
            case Quest_Task.eType.hero_level:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Target.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            // Count-style tasks: only Goal fills {0}.
            case Quest_Task.eType.obj_destroy:
            case Quest_Task.eType.account_lv_achieve:
            case Quest_Task.eType.mix_achieve:
            case Quest_Task.eType.mission_try:
            case Quest_Task.eType.mission_success:
            case Quest_Task.eType.mission_fail:
            case Quest_Task.eType.mission_success_easy:
            case Quest_Task.eType.mission_success_nomal:
            case Quest_Task.eType.mission_success_hard:
            case Quest_Task.eType.arena_try:
            case Quest_Task.eType.arena_success:
            case Quest_Task.eType.arena_fail:
            case Quest_Task.eType.arena_victory_count:
            case Quest_Task.eType.wave_success:
            case Quest_Task.eType.hero_sell:
            case Quest_Task.eType.friend_join:
            case Quest_Task.eType.friend_count:
            case Quest_Task.eType.illust_hero_count:
            case Quest_Task.eType.send_stamina:
            case Quest_Task.eType.AttributeDungeon_try:
            case Quest_Task.eType.transcend_Step5:
            case Quest_Task.eType.transcend_7StarStep5:
            case Quest_Task.eType.pvpleague_try:
            case Quest_Task.eType.raid_complete:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            // Any task type not listed gets a fixed text in place of the template.
            default:
            {
                szGoalDesc = "not ";
                labelDesc.text = szGoalDesc;
                break;
            }
        }
    }

    /// <summary>
    /// Renderer for daily quests. Unlike UpdateachieveInfo, it also shows or hides the button
    /// itself and sets a "move" state that sends the player to the relevant screen.
    /// </summary>
    void UpdateDailyInfo(QuestTask i_Item)
    {
        // Stored so that Update and the button coroutine can act on this task later. Across a
        // loop, the last task rendered is the one kept.
        questTaskItem = i_Item;

        switch(i_Item.Type)
        {
            case Quest_Task.eType.account_lv_achieve: 
                labelGoal.gameObject.SetActive(true);
                labelGoal.text = string.Empty; 
                break;

            default:
                labelGoal.gameObject.SetActive(true);
                labelGoal.text = i_Item.Progress.ToString("#,0") + "/" + i_Item.Goal.ToString("#,0");
                break;
        }

        ProgressBar.sliderValue = ((float)i_Item.Progress / i_Item.Goal);
        

        // Button state is chosen in this order: claimable, get_gold (disabled, in progress),
        // dailyQuestComplete (disabled, grey claim text), and otherwise enabled with "move" text.
        if(questInfo.IsEnableReward)
        {
            button_reward.isEnabled = true;
            button_reward.gameObject.SetActive(true);
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestGetReward");
            label_Btn_Reward.color = goldColor;
        }
        else if (i_Item.Type == Quest_Task.eType.get_gold)
        {
            button_reward.isEnabled = false;
            button_reward.gameObject.SetActive(true);
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIng");
            label_Btn_Reward.color = Color.gray;
        }
        else if (i_Item.Type == Quest_Task.eType.dailyQuestComplete)
        {
            button_reward.isEnabled = false;
            button_reward.gameObject.SetActive(true);

            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestGetReward");
            label_Btn_Reward.color = Color.gray;
        }
        else
        {
            button_reward.isEnabled = true;
            button_reward.gameObject.SetActive(true);
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestMove");
            label_Btn_Reward.color = Color.white;
        }

        // Runs after the state choice above, so a hidden quest always ends with the button removed
        // and the completion stamp shown, whatever was set before.
        if(questInfo.IsVisible == false)
        {
            button_reward.isEnabled = false;
            button_reward.gameObject.SetActive(false);
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestComplete");
            label_Btn_Reward.color = Color.gray;
            spriteComplete.SetActive(true);
        }

        string szGoalDesc = string.Empty;
        szGoalDesc = string.Copy(i_Item.Desc);

        // Every type listed down to level_clear puts Goal into {0} and nothing else.
        switch(i_Item.Type)
        {
            case Quest_Task.eType.account_lv_achieve:

            //전투력 달성하기
            case Quest_Task.eType.mix_achieve:
            case Quest_Task.eType.mission_try:
            case Quest_Task.eType.mission_success:
            case Quest_Task.eType.mission_fail:
            case Quest_Task.eType.arena_try:
            case Quest_Task.eType.arena_success:
            case Quest_Task.eType.arena_fail:
            case Quest_Task.eType.wave_try:
            case Quest_Task.eType.wave_success:

            //동료 추천
            case Quest_Task.eType.friend_join:

            //동료스테미너 보내기
            case Quest_Task.eType.send_stamina:

            //속성의 던전 공격
            case Quest_Task.eType.AttributeDungeon_try:
            case Quest_Task.eType.use_stamina:
            
            //영웅을 N명 이상 소유하기
            case Quest_Task.eType.get_hero:
            case Quest_Task.eType.convert_Rune:
    
            //이벤트 보기
            case Quest_Task.eType.check_specialEvent:

            //우펀함에 있는 선물 받기 
            case Quest_Task.eType.get_Item_InMailBox:
            
            //피쿤산
            case Quest_Task.eType.pikunMountain_try:
            case Quest_Task.eType.tower_try:
            case Quest_Task.eType.vote_achieve_max:
            case Quest_Task.eType.pvpleague_try:
            case Quest_Task.eType.raid_complete:
            case Quest_Task.eType.level_clear:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Goal.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.dailyQuestComplete:
                {
                    // Current time is LoginRealTime plus realtimeSinceStartup seconds. The gap to
                    // the next midnight gives {1} and {2}: at 21:15:30 the next midnight is
                    // 2:44:30 away, so the text shows 2 and 44, and seconds are dropped.
                    System.DateTime now = Player_Info.instance.LoginRealTime.AddSeconds(Time.realtimeSinceStartup);
                    DateTime norTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    DateTime dDate = norTime.AddDays(1);
                    System.TimeSpan diff = dDate - now;

                    szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Goal.ToString());
                    szGoalDesc = szGoalDesc.Replace("{1}", diff.Hours.ToString());
                    szGoalDesc = szGoalDesc.Replace("{2}", diff.Minutes.ToString());  
                    labelDesc.text = szGoalDesc;
                    break;
                }

            case Quest_Task.eType.get_gold:
            {
                // The "#,#" format groups digits, so 15000 becomes "15,000"; with this format a
                // Goal of 0 gives an empty string.
                string reward_gold = string.Format("{0:#,#}", i_Item.Goal);
                szGoalDesc = szGoalDesc.Replace("{0}", reward_gold);
                labelDesc.text = szGoalDesc;      
                
                break;
            }

            // For other types labelDesc is not updated and keeps its previous text.
            default:
                break;
        }
    }

    /// <summary>
    /// Renderer for illust quests. Each task's Target is a hero, and the quest counts how many of
    /// those heroes the player owns.
    /// </summary>
    void UpdateIllustInfo(QuestTask i_Item)
    {
        // heroCount grows by one for each owned hero across the UpdateInfo loop, so the label and
        // slider reach their final values only after the last task.
        if(Player_Info.instance.OwnHeroIllustCheck(i_Item.Target))
        {
            heroCount++;
        }
        
        // With 5 tasks and 3 owned heroes, the label reads "3/5" and the slider is 0.6.
        labelGoal.text = heroCount.ToString() + "/" + questInfo.TaskList.Length.ToString();
        ProgressBar.sliderValue = ((float)(heroCount)/(float)questInfo.TaskList.Length);
        
        // Gold "complete" text once every task's hero is owned; otherwise white progress text. The
        // button's enabled state is left as UpdateInfo set it.
        if(heroCount == questInfo.TaskList.Length)
        {
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIllustComplete"); 
            label_Btn_Reward.color = goldColor;
        }
        else
        {
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestIllustProgress");
            label_Btn_Reward.color = Color.white;
        }

        string szGoalDesc = string.Empty;
        szGoalDesc = string.Copy(i_Item.Desc);

        // Only illust_element fills the description, with the number of tasks in {0}; other types
        // leave labelDesc unchanged.
        switch(i_Item.Type)
        {
            // 영웅 일러스트 완성하기
            case Quest_Task.eType.illust_element:
                {
                    szGoalDesc = szGoalDesc.Replace("{0}", questInfo.TaskList.Length.ToString());
                    labelDesc.text = szGoalDesc;
                    break;
                }
        }
    }

    /// <summary>
    /// Renderer for guild quests. It mirrors UpdateDailyInfo, with guild_QuestComplete in place of
    /// dailyQuestComplete and no special goal text for account level.
    /// </summary>
    void UpdateGuildInfo(QuestTask i_Item)
    {
        questTaskItem = i_Item;
        labelGoal.text = i_Item.Progress.ToString("#,0") + "/" + i_Item.Goal.ToString("#,0");

        ProgressBar.sliderValue = ((float)i_Item.Progress / i_Item.Goal);
        
        // The order is claimable, then guild_QuestComplete (disabled, grey claim text), then
        // enabled "move". The IsVisible check afterwards overrides all of them.
        if(questInfo.IsEnableReward)
        {
            button_reward.isEnabled = true;
            button_reward.gameObject.SetActive(true);
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestGetReward");
            label_Btn_Reward.color = goldColor;
        }
        else if (i_Item.Type == Quest_Task.eType.guild_QuestComplete)
        {
            button_reward.isEnabled = false;
            button_reward.gameObject.SetActive(true);

            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestGetReward");
            label_Btn_Reward.color = Color.gray;
        }
        else
        {
            button_reward.isEnabled = true;
            button_reward.gameObject.SetActive(true);
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestMove");
            label_Btn_Reward.color = Color.white;
        }

        if(questInfo.IsVisible == false)
        {
            button_reward.isEnabled = false;
            button_reward.gameObject.SetActive(false);
            label_Btn_Reward.text = LocaleString.Find("Lobby.QuestComplete");
            label_Btn_Reward.color = Color.gray;
            spriteComplete.SetActive(true);
        }

        string szGoalDesc = string.Empty;
        szGoalDesc = string.Copy(i_Item.Desc);

        switch(i_Item.Type)
        {
            // Same midnight countdown as the daily version, but hours go into {0} and minutes into
            // {1}, and Goal is not shown.
            case Quest_Task.eType.guild_QuestComplete:
                System.DateTime now = Player_Info.instance.LoginRealTime.AddSeconds(Time.realtimeSinceStartup);
                DateTime norTime = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                DateTime dDate = norTime.AddDays(1);
                System.TimeSpan diff = dDate - now;

                szGoalDesc = szGoalDesc.Replace("{0}", diff.Hours.ToString());
                szGoalDesc = szGoalDesc.Replace("{1}", diff.Minutes.ToString());  
                labelDesc.text = szGoalDesc;
                break;
            
            // Each of these puts Goal into {0}. Other guild types leave labelDesc as it was.
            case Quest_Task.eType.guild_Attend:
            case Quest_Task.eType.guild_boss_try:
            case Quest_Task.eType.guild_tower:
                szGoalDesc = szGoalDesc.Replace("{0}", i_Item.Goal.ToString());
                labelDesc.text = szGoalDesc;
                break;
        }
    }

    /// <summary>
    /// Main refresh. It resets icons and the button, reloads questInfo from QuestManager, renders
    /// each task by quest type and then shows the rewards. If the quest is not found, the row keeps
    /// its hidden icons and other old texts.
    /// </summary>
    void UpdateInfo()
    {
        gold.SetActive(false);
        gem.SetActive(false);
        loyalty.SetActive(false);
        karma.SetActive(false);
        stamina.SetActive(false);
        honer.SetActive(false);
        spriteComplete.SetActive(false);
        dimention.SetActive(false);

        button_reward.isEnabled = true;
        // Re-enables the collider that OnPress_Button_Reward turns off before starting its
        // coroutine.
        button_reward.GetComponent<BoxCollider>().enabled = true;

        questInfo = QuestManager.instance.FindQuestInfo(questIndex);
        
        if(questInfo != null)
        {
            // Must be reset before the task loop, or repeated refreshes would keep adding to the
            // illust count.
            heroCount = 0;
            foreach(QuestTask qt in questInfo.TaskList)
            {
                // Clamps overshoot, for example Progress 12 with Goal 10 becomes 10. This writes
                // back into the task object, so labels never exceed goal/goal and the slider never
                // exceeds 1.
                if(qt.Progress > qt.Goal)
                {
                    qt.Progress = qt.Goal;
                }

                switch(questInfo.Type)
                {
                    case Record_Quest_Info.eType.normal:    UpdateachieveInfo(qt);  break;
                    // Special quests render nothing per task; only their rewards are shown.
                    case Record_Quest_Info.eType.special:                           break;
                    case Record_Quest_Info.eType.daily:     UpdateDailyInfo(qt);    break;
                    case Record_Quest_Info.eType.illust:    UpdateIllustInfo(qt);   break;
                    case Record_Quest_Info.eType.guild:     UpdateGuildInfo(qt);    break;
                }
            }

            // Same reward display as the completed-quest lookups: one icon per type, and the value
            // of the last reward only.
            foreach(QuestReward re in questInfo.RewardList)
            {
                labelReward.text = re.Value.ToString("#,0");
                switch(re.Type)
                {
                    case Quest_Reward.eType.gold: gold.SetActive(true); break;
                    case Quest_Reward.eType.gem: gem.SetActive(true); break;
                    case Quest_Reward.eType.loyalty: loyalty.SetActive(true); break;
                    case Quest_Reward.eType.karma: karma.SetActive(true); break;
                    case Quest_Reward.eType.stamina: stamina.SetActive(true); break;
                    case Quest_Reward.eType.honor_point: honer.SetActive(true); break;
                    case Quest_Reward.eType.dimension_stone: dimention.SetActive(true); break;
                }
            }
        }
    }

    /// <summary>
    /// Formats a number of seconds as a localized remaining-time string, or an empty string for 0.
    /// Leftover seconds are dropped.
    /// </summary>
    string GetTimeToString(int i_iTime)
    {
        if(0 == i_iTime)
            return string.Empty;

        
        // For 3725 seconds: iHour is 1, iTemp is 125 and iMinute is 2, so the result is the
        // prefix, then "1" plus the hour word, then "2" plus the minute word. For 45 seconds, only
        // the prefix and a space remain.
        int iHour = i_iTime / 3600;
        int iTemp = i_iTime % 3600;
        int iMinute = iTemp / 60;
        StringBuilder sb = new StringBuilder();

        sb.Append(LocaleString.Find("Common.RemainTime"));
        sb.Append(" ");

        if(0 < iHour)
        {
            sb.Append(iHour.ToString());
            sb.Append(LocaleString.Find("Common.Hour"));
            sb.Append(" ");
        }
        
        if(0 < iMinute)
        {
            sb.Append(iMinute.ToString());
            sb.Append(LocaleString.Find("Common.Minute"));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Button handler. It runs only when UITouchBlocker.TryLock(0.4f) returns true, and it can stop
    /// early for the security password or a stamina cap before handing off to the coroutine.
    /// </summary>
    void OnPress_Button_Reward()
    {
        if (UITouchBlocker.TryLock(0.4f))
        {
            // A console value of 0 turns off the password check. Any other value is the number of
            // free presses allowed before random checks begin.
            int iSPopUp = (int)ConsoleValue.Find("SPopUp");

            if( iSPopUp != 0)
            {
                // Only the first task's type is checked, and only lv_achieve_3 to lv_achieve_7
                // take part.
                if (questInfo.TaskList[0].Type == Quest_Task.eType.lv_achieve_3
                    || questInfo.TaskList[0].Type == Quest_Task.eType.lv_achieve_4
                    || questInfo.TaskList[0].Type == Quest_Task.eType.lv_achieve_5
                    || questInfo.TaskList[0].Type == Quest_Task.eType.lv_achieve_6
                    || questInfo.TaskList[0].Type == Quest_Task.eType.lv_achieve_7)
                {
                    int iCount = 0;
                    // The counter is kept in PlayerPrefs per user number, so it persists between
                    // sessions and is separate for each account.
                    string strPlayerPrefsName = Player_Info.instance.User_no.ToString() + ".SecurityCount";
                    if (false == PlayerPrefs.HasKey(strPlayerPrefsName) )
                    {
                        PlayerPrefs.SetInt(strPlayerPrefsName, 0);
                        iCount = 0;
                    }
                    else
                    {
                        iCount = PlayerPrefs.GetInt(strPlayerPrefsName);
                    }

                    // With SPopUp 3, the first three presses raise the stored count to 1, 2 and 3
                    // and go on normally. From the fourth press on, each press rolls for the
                    // password panel.
                    if (iSPopUp <= iCount)
                    {
                        // Range with integer bounds excludes 1000, so rand is 0 to 999. The values
                        // 501 to 999 show the password panel and stop the claim, which is 499 out
                        // of 1000 presses.
                        int rand = UnityEngine.Random.Range(0, 1000);

                        if (rand > 500)
                        {
                            PanelRoot.Show<UIPanel_SecurityPassword>();
                            return;
                        }
                    }
                    else
                    {
                        iCount++;
                        PlayerPrefs.SetInt(strPlayerPrefsName, iCount);
                    }
                }
            }
            


            // For each stamina reward, refuses the press with a message if the player's Mission
            // coin count plus the reward would reach int.MaxValue.
            for (int i = 0; i < questInfo.RewardList.Length; i++)
            {
                if (questInfo.RewardList[i].Type == Quest_Reward.eType.stamina)
                {
                    int nDest = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
                    if (nDest + questInfo.RewardList[i].Value >= int.MaxValue)// nHave 보상을 얻으면 초과됨
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Mail.MaxStamana"),null);
                        return;
                    }
                }
            }
            // Disabling the collider blocks repeat presses while the coroutine runs; the next
            // UpdateInfo turns it back on.
            button_reward.GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(Cooroutine_Onpress_Button_Reward());
        }
    }

    /// <summary>
    /// Does the actual press action. Illust quests open the illust view, claimable quests are
    /// completed through QuestManager, and otherwise the player is sent to the screen for
    /// questTaskItem's type before the quest window closes.
    /// </summary>
    System.Collections.IEnumerator Cooroutine_Onpress_Button_Reward()
    {
        if (null == questInfo)
            yield break;
        
        // This early exit, and the claim exit below, both skip the OnCloseQuest call at the end.
        if(questInfo.Type == Record_Quest_Info.eType.illust)
        {
            PanelRoot.Show<UIPanel_IllustView>().QuestIndex = questIndex;
            yield break;
        }

        if(questInfo.IsEnableReward)
        {
            AudioManager.instance.PlayOneShot(2, "get_gold", true);

            // 주의 : 웹메시지로 퀘스트 보상 받았는지 체크 하는 부분
            yield return RootScript.StartRootCoroutine(QuestManager.instance.Coroutine_RequestQuestProgressComplete(questInfo.Index, false));
            yield break;
        }
        else
        {
            // A guild quest without guild membership opens the guild panel instead of a task
            // destination.
            if(questInfo.Type == Record_Quest_Info.eType.guild && GuildManager.instance.guildBaseInfo.joined_Guild == false)
            {
                PanelRoot.Show<UIPanel_Guild>();
            }
            else
            {
                // If questTaskItem is null (normal, special or illust quests), no screen opens,
                // but the quest window is still closed at the end.
                if (null != questTaskItem)
                switch(questTaskItem.Type)
                {
                    case Quest_Task.eType.mission_try:
                        RootScript.Get<UIEventReceiver_SelectCharState>().OpenWorldMap();
                        break;


                    case Quest_Task.eType.send_stamina:
                        PanelRoot.Show<UIPanel_Community>().Button_GameFriends.isChecked = true;
                        break;

                    case Quest_Task.eType.arena_try:
                        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArena();
                        break;

                    case Quest_Task.eType.AttributeDungeon_try:
                    {
                        // Waits for the attribute data request, then opens the dungeon only if
                        // Player_Info still reports LoginOK.
                        yield return RootScript.StartRootCoroutine(Player_Info.instance.Coroutine_P_GET_GAME_ATTRIBUTE_DATA());

                        if (Player_Info.instance.LoginOK)
                            RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenAttributeDungeon();
                    }
                        break;

                    case Quest_Task.eType.use_stamina:
                        RootScript.Get<UIEventReceiver_SelectCharState>().OpenWorldMap();
                        break;

                    case Quest_Task.eType.get_hero:
                    {
                        PanelRoot.Show<UIPanel_Store>().ImmediatelyHeroTab = true;
                        break;
                    }
                    case Quest_Task.eType.convert_Rune:
                        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenRuneConvert();
                        break;

                    case Quest_Task.eType.check_specialEvent:
                    {
                        // Opens the web event page and registers QuestManager's special-event
                        // quest update to run when that panel closes.
                        PanelRoot.Show<UIPanel_WebEvent>().PageURL = Protocol_beldetix_WebLobby.GetUrl();
                        PanelRoot.Get<UIPanel_WebEvent>().OnCloseCallback(QuestManager.instance.CheckSpecialEvent_QuestUpdate);
                        break;
                    }

                    case Quest_Task.eType.get_Item_InMailBox:
                    {
                        PanelRoot.Show<UIPanel_Mail>();
                        break;
                    }
                    
                    case Quest_Task.eType.pikunMountain_try:
                    {

                        // With the mode not set to 1 in the console values, a "ready" notice is
                        // shown and nothing else happens.
                        if (ConsoleValue.Find("Mode.PiKun.Open") != 1.0f)
                        {
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Ready");
                            break;
                        }

                        if (Player_Info.instance.Lv < 10)
                        {
                            string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 10);
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
                        }
                        else if (Player_Info.instance.LoginOK)
                        {
                            // With no Pig coins left, a limit message is shown instead of opening
                            // the mountain. A PigMaxCoin above 1 selects the event wording that
                            // includes that number.
                            if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty)
                            {
                                int iPigMaxCoin = (int)ConsoleValue.Find("PigMaxCoin");
                                if (1 < iPigMaxCoin)
                                {
                                    string message = string.Format(LocaleString.Find("Lobby.Competition.Pikun.Limit.Event"), iPigMaxCoin);
                                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
                                }
                                else
                                {
                                    string message = string.Format(LocaleString.Find("Lobby.Competition.Pikun.Limit"));
                                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
                                }
                                break;
                            }
                            
                            // 피쿤을 잡으로 감.
                            RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenPikunMountain();
                        }
                        break;
                    }

                    case Quest_Task.eType.pvpleague_try:
                    {
                        // The menus are hidden and the competition popup is shown before the level
                        // check, so a player below level 5 still lands on that popup with the
                        // level message on top.
                        PanelRoot.Hide<UIPanel_TopMenu>();
                        PanelRoot.Hide<UIPanel_LevelDifficulty>();
                        PanelRoot.Hide<UIPanel_BottomMenu>();
                                
                        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
                        if (Player_Info.instance.Lv < 5)
                        {
                            string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 5);
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
                            break;
                        }
                        PanelRoot.Show<UIPanel_RealTimePVPEnter>();
                        break;
                    }
                    
                    case Quest_Task.eType.tower_try:
                    {
                        if (Player_Info.instance.Lv < 9)
                        {
                            string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 9);
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
                            break;
                        }
                        if (Player_Info.instance.LoginOK)
                            RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTower();
                        break;
                    }

                    case Quest_Task.eType.vote_achieve_max:
                    {
                        PanelRoot.Hide<UIPanel_TopMenu>();
                        PanelRoot.Hide<UIPanel_BottomMenu>();
                        PanelRoot.Show<UIPanel_HallOfHeroes>();
                        break;
                    }

                    case Quest_Task.eType.guild_Attend:
                    case Quest_Task.eType.guild_boss_try:
                    case Quest_Task.eType.guild_tower:
                    {
                        PanelRoot.Show<UIPanel_Guild_Info>();
                        break;
                    }
                    case Quest_Task.eType.raid_complete:
                    {
                        // Level 70 gate. Above it, the raid period list is loaded into a new
                        // TimeEventBossRaid when a boss raid game exists, and the boss raid screen
                        // opens either way.
                        if (Player_Info.instance.Lv < 70)
                        {
                            string message = string.Format(LocaleString.Find("Lobby.Competition.LvLimit"), 70);
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(message);
                            break;
                        }
                       
                        NetPlay_BossRaidGame netPlay_BossRaidGame = NetGameMode.GetGameModet<NetBossRaidGameMode>().GetGame();
                        TimeEventBossRaid bossRaidEvent = new TimeEventBossRaid();
                        if (null != netPlay_BossRaidGame)
                        {
                            bossRaidEvent.ClearAll();
                            bossRaidEvent.GetRaidList(netPlay_BossRaidGame.BossRaidPeriodlist);
                        }
                        
                        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenBossRaid();
                        break;
                    }
                }
            }
        }
        

        // Reached by every path except the illust view and the reward claim, including the guild
        // panel and cases where a message was shown.
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseQuest();
    }
}
