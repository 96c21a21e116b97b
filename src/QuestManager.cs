/*
 * Keeps the client's copy of the player's quests. It loads quest definitions from five data tables
 * into dictionaries by category, reads completion and progress state from the server, advances
 * task progress as game events arrive, and sends changed progress back in batches. Game code calls
 * the Update*Progress methods, which mark quests dirty through updateQuestProgressDirty;
 * Coroutine_FlushQuestCreateAndUpdate then sends new rows five at a time and changed rows ten at a
 * time. Claiming a quest moves it from an active dictionary to the matching complete dictionary,
 * and RefreshDaliyQuestView moves daily and guild quests back once a new local day starts. A
 * separate chain of sequential aphrodite quests has its own expiry time, coin and current index.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using GameMessage;
using sw.protocol;

//---------------------------------------------------------------
// QuestSystem
//---------------------------------------------------------------
public class QuestManager
{
    /// <summary>
    /// Upper bound on completed daily quests. The daily-completion counter task is only credited
    /// while the completed count is above zero and below this value.
    /// </summary>
    private const int daily_quest_max = 8;
    /// <summary>
    /// Upper bound on completed guild quests. The guild-completion counter task is only credited
    /// while the completed count is above zero and below this value.
    /// </summary>
    private const int guild_quest_max = 4;
    private const int aphrodite_quest_max = 2;

    /// <summary>
    /// Singleton slot. The constructor assigns it, so the most recently constructed QuestManager is
    /// the one that instance returns.
    /// </summary>
    private static QuestManager _instance = null;

    /// <summary>
    /// Collects Time.deltaTime between UpdateQuestTime calls. It is reset to zero each time it
    /// reaches one second.
    /// </summary>
    float timeStamp = 0.0f;

    /// <summary>
    /// Local time of the last completion read or daily rollover. RefreshDaliyQuestView works out
    /// the next midnight from it and compares that with DateTime.Now to detect a new day. MinValue
    /// means no read has happened yet.
    /// </summary>
    public DateTime LastDateReadQuestProgress { get; private set; }

    /// <summary>
    /// Set to true by QuestCompleteCount when the number of claimable quests rises above SaveCnt.
    /// Release and the first count after Release reset it to false.
    /// </summary>
    private bool m_QuestCompleteNotice = false;

    /// <summary>
    /// Quests that already have a server progress row (they are in m_ProgressQuestList) and whose
    /// progress changed since the last flush. Coroutine_UpdateQuestProgress_10 drains it ten
    /// entries at a time.
    /// </summary>
    private Dictionary<int, QuestInfo> m_UpdatedQuestList = new Dictionary<int, QuestInfo>();
    /// <summary>
    /// Quests with changed progress that have no server progress row yet.
    /// Coroutine_RequestQuestProgressCreate drains it five entries at a time and then moves each
    /// sent quest into m_ProgressQuestList.
    /// </summary>
    private Dictionary<int, QuestInfo> m_CreatedQuestList = new Dictionary<int, QuestInfo>();
    /// <summary>
    /// Quests known to have a server progress row, keyed by quest index. Whether a quest is in here
    /// decides if updateQuestProgressDirty puts it in the created set or the updated set.
    /// </summary>
    private Dictionary<int, QuestInfo> m_ProgressQuestList = new Dictionary<int, QuestInfo>();

    /// <summary>
    /// Keyed by quest index. Holds records of Table_Quest_Info whose own type is normal. Non-loop
    /// entries leave for m_CompleteQuestList once completed; loop entries stay here.
    /// </summary>
    private Dictionary<int, QuestInfo> m_QuestList = new Dictionary<int, QuestInfo>();
    // 일반 퀘스트 목록
    public Dictionary<int, QuestInfo> QuestList { get { return m_QuestList; } }

    /// <summary>
    /// Holds records of Table_Quest_Info whose type is special. UpdateQuestTime counts down their
    /// Time field once per second.
    /// </summary>
    private Dictionary<int, QuestInfo> m_SpecialQuestList = new Dictionary<int, QuestInfo>();
    // 특별 퀘스트 목록
    public Dictionary<int, QuestInfo> SpecialQuestList { get { return m_SpecialQuestList; } }

    private Dictionary<int, QuestInfo> m_DailyQuestList = new Dictionary<int, QuestInfo>();
    // 일일 퀘스트 목록
    public Dictionary<int, QuestInfo> DailyQuestList { get { return m_DailyQuestList; } }

    private Dictionary<int, QuestInfo> m_IllustQuestList = new Dictionary<int, QuestInfo>();
    // 일러스트 퀘스트 목록
    public Dictionary<int, QuestInfo> IllustQuestList { get { return m_IllustQuestList; } }

    private Dictionary<int, QuestInfo> m_CompleteQuestList = new Dictionary<int, QuestInfo>();
    // 완료된 퀘스트 목록
    public Dictionary<int, QuestInfo> CompleteQuestList { get { return m_CompleteQuestList; } }

    private Dictionary<int, QuestInfo> m_CompleteDailyQuestList = new Dictionary<int, QuestInfo>();
    // 완료된 일일 퀘스트 목록
    public Dictionary<int, QuestInfo> CompleteDailyQuestList { get { return m_CompleteDailyQuestList; } }

    private Dictionary<int, QuestInfo> m_CompleteIllustQuestList = new Dictionary<int, QuestInfo>();
    // 완료된 일러스트 퀘스트 목록
    public Dictionary<int, QuestInfo> CompleteIllustQuestList { get { return m_CompleteIllustQuestList; } }

    private Dictionary<int, QuestInfo> m_GuildQuestList = new Dictionary<int, QuestInfo>();
    // 길드 퀘스트 목록
    public Dictionary<int, QuestInfo> GuildQuestList { get { return m_GuildQuestList; } }

    private Dictionary<int, QuestInfo> m_CompleteGuildQuestList = new Dictionary<int, QuestInfo>();
    // 완료된 길드 퀘스트 목록
    public Dictionary<int, QuestInfo> CompleteGuildQuestList { get { return m_CompleteGuildQuestList; } }

    private Dictionary<int, QuestInfo> m_AphroditeQuestList = new Dictionary<int, QuestInfo>();
    // 아프로디테 퀘스트 진행 중 목록
    public Dictionary<int, QuestInfo> AphroditeQuestList { get { return m_AphroditeQuestList; } }

    private Dictionary<int, QuestInfo> m_CompleteAphroditeQuestList = new Dictionary<int, QuestInfo>();
    // 완료된 아프로디테 퀘스트 목록
    public Dictionary<int, QuestInfo> CompleteAphroditeQuestList { get { return m_CompleteAphroditeQuestList; } }

    /// <summary>
    /// Every aphrodite quest object, filled once by InitQuest and cleared only by Release.
    /// CheckTimelimit empties the active and completed aphrodite lists and rebuilds the active one
    /// from here. FindQuestInfo searches this list, not the active one.
    /// </summary>
    private Dictionary<int, QuestInfo> m_AphroditeTotalQuestList = new Dictionary<int, QuestInfo>();
    // 아프로디테 퀘스트 전체 목록
    public Dictionary<int, QuestInfo> AphroditeTotalQuestList { get { return m_AphroditeTotalQuestList; } }
    /// <summary>
    /// Sequence value of the last completed aphrodite quest. CheckTimelimit only puts quests with a
    /// higher Sequence back into the active list.
    /// </summary>
    private int aphrodite_complete_count = 0;
    /// <summary>
    /// Index of the aphrodite quest currently in play. Coroutine_P_QUEST_APHRODITE_PROGRESS_D sends
    /// it to the server as the quest being completed.
    /// </summary>
    private int aphrodite_current_Index = 0;
    /// <summary>
    /// Index of the last completed aphrodite quest. The quest whose VisibleTerms equals this value
    /// is the next one in the chain. A value of 0 means the chain restarts from the quest whose
    /// VisibleTerms is 0.
    /// </summary>
    private int aphrodite_complete_index = 0;

    /// <summary>
    /// Server-supplied end of the current aphrodite round. While it is MinValue,
    /// Aphrodite_RemainTime comes out negative, so CheckTimelimit requests a new expiry.
    /// </summary>
    private DateTime aphrodite_expire_time = DateTime.MinValue;
    
    public bool QuestCompleteNotice { get { return m_QuestCompleteNotice; } set { m_QuestCompleteNotice = value; } }

    /// <summary>
    /// Server time of the last aphrodite coin read. Because it starts at MinValue,
    /// IsNeedReadCoinTime is true on its first check.
    /// </summary>
    private DateTime m_LastCoinReadTime = DateTime.MinValue;

    
    /// <summary>
    /// Registers the new object as the singleton. LastDateReadQuestProgress starts at MinValue, so
    /// the first RefreshDaliyQuestView call only records the current time and does not roll quests
    /// over.
    /// </summary>
    public QuestManager()
    {
        _instance = this;
        LastDateReadQuestProgress = DateTime.MinValue;
    }

    static public QuestManager instance
    {
        get
        {
            // The result of new is discarded because the constructor has already stored itself in
            // _instance.
            if (_instance == null)
                new QuestManager();

            return _instance;
        }
    }

    /// <summary>
    /// Counts quests whose reward can be claimed now: normal, daily and guild quests with
    /// IsEnableReward, plus illust quests whose every task target is an owned hero illustration.
    /// Reading it also drives the notice flag. The first read after Release stores the count as a
    /// baseline and raises no notice. Later reads raise the notice only when the count exceeds the
    /// baseline. Example: baseline 2, then one more quest becomes claimable, so 3 &gt; 2 sets the
    /// notice and stores 3.
    /// </summary>
    public int QuestCompleteCount
    {
        get
        {
            int QuestComleteCount = 0;            
            var enumerator = m_QuestList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.IsEnableReward)
                {
                    QuestComleteCount++;
                }
            }

            enumerator = m_DailyQuestList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.IsEnableReward)
                {
                    QuestComleteCount++;
                }
            }

            bool CompleteCondition= false;
            enumerator = m_IllustQuestList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // FindQuestInfo searches the normal, special and daily dictionaries before the
                // illust one, so it returns the illust object unless one of those earlier lists
                // holds the same index. A null result skips the quest.
                QuestInfo cFigureInfo = instance.FindQuestInfo(enumerator.Current.Value.Index);
                
                if (null == cFigureInfo)
                {
                    continue;
                }

                CompleteCondition = false;
                // CompleteCondition stays true only if every task's Target is owned; the first
                // target that is not owned resets it and ends the loop. A quest with no tasks
                // leaves it false, so that quest is not counted.
                for (int i = 0; i < cFigureInfo.TaskList.Length; i++)
                {
                    if (Player_Info.instance.OwnHeroIllustCheck(cFigureInfo.TaskList[i].Target))
                    {
                        CompleteCondition = true;
                    }
                    else
                    {
                        CompleteCondition = false;
                        break;
                    }
                }

                if (CompleteCondition)
                {
                    QuestComleteCount++;
                }
            }

            enumerator = m_GuildQuestList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.IsEnableReward)
                {
                    QuestComleteCount++;
                }
            }
            // startQuestAlrm being false means this is the first read since Release. The current
            // count becomes the baseline, so quests that were already claimable do not raise a
            // notice.
            if(!startQuestAlrm)
            {
                startQuestAlrm = true;
                m_QuestCompleteNotice = false;
                SaveCnt = QuestComleteCount;
            }
            else
            {
                // Only a rise sets the notice. A fall does not lower SaveCnt here;
                // Coroutine_RequestQuestProgressComplete lowers it by one on each claim instead.
                if(SaveCnt<QuestComleteCount)
                {
                    m_QuestCompleteNotice = true;
                    SaveCnt = QuestComleteCount;
                }
            }
            

            return QuestComleteCount;
        }
    }

    public DateTime Aphrodite_Expire_Time
    {
        get { return aphrodite_expire_time; }
        set { aphrodite_expire_time = value; }
    }

    /// <summary>
    /// Remaining time of the aphrodite round, measured against the server clock. It is negative
    /// once the round has expired or while no expiry has been fetched.
    /// </summary>
    public TimeSpan Aphrodite_RemainTime
    {
        get
        {
            TimeSpan cTimeSpan = aphrodite_expire_time - Player_Info.instance._serverDateTime.GetServerDateTime();
            return cTimeSpan;
        }
    }

    public int Aphrodite_Complete_Count
    {
        get { return aphrodite_complete_count; }
        set { aphrodite_complete_count = value; }
    }

    public int Aphrodite_Current_Index
    {
        get { return aphrodite_current_Index; }
        set { aphrodite_current_Index = value; }
    }

    public int Aphrodite_Complete_Index
    {
        get { return aphrodite_complete_index; }
        set { aphrodite_complete_index = value; }
    }
    /// <summary>
    /// True once at least 10 seconds of server time have passed since the last aphrodite coin read.
    /// Callers can use it to limit how often Coroutine_P_QUEST_APHRODITE_CONIN_R runs.
    /// </summary>
    public bool IsNeedReadCoinTime
    {
        get
        {
            if ((Player_Info.instance._serverDateTime.GetServerDateTime() - m_LastCoinReadTime).TotalSeconds >= 10)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Clears state first so the dictionaries can be refilled with Add without duplicate-key
    /// errors. Yielding on InitQuest makes the caller wait until the tables are loaded and both
    /// server reads have finished.
    /// </summary>
    public IEnumerator Initialize()
    {
        Release();
        yield return RootScript.StartRootCoroutine(InitQuest());
    }

    /// <summary>
    /// Empties every quest dictionary and resets the claimable-quest notice so that the next
    /// QuestCompleteCount read takes a fresh baseline. The aphrodite indices, completion count,
    /// expiry time and coin read time are not touched.
    /// </summary>
    public void Release()
    {
        m_QuestList.Clear();
        m_SpecialQuestList.Clear();
        m_DailyQuestList.Clear();
        m_IllustQuestList.Clear();
        m_CompleteQuestList.Clear();
        m_CompleteDailyQuestList.Clear();
        m_CompleteIllustQuestList.Clear();

        m_UpdatedQuestList.Clear();
        m_CreatedQuestList.Clear();
        m_ProgressQuestList.Clear();

        m_GuildQuestList.Clear();
        m_CompleteGuildQuestList.Clear();

        m_AphroditeQuestList.Clear();
        m_AphroditeTotalQuestList.Clear();
        m_CompleteAphroditeQuestList.Clear();

        SaveCnt = 0;
        startQuestAlrm = false;
        m_QuestCompleteNotice = false;
    }

    /// <summary>
    /// Builds a QuestInfo for each record of the five quest tables and files it by the record's own
    /// Type, then applies the server state. The two locals are reused by every loop.
    /// </summary>
    IEnumerator InitQuest()
    {
        Record_Quest_Info recordQuestInfo = null;
        QuestInfo questInfo = null;

        // 일반 퀘스트 목록을 만듭니다.
        GameKernel.TableBase table = GameDatabase.FindTable("Table_Quest_Info");
        foreach (GameKernel.IRecord record in table.Values)
        {
            recordQuestInfo = record as Record_Quest_Info;
            if (recordQuestInfo == null) continue;

            // CreateQuest fetches the record again by index. The eType argument only chooses the
            // table, so passing normal loads from Table_Quest_Info whatever the record's type. The
            // record's stored Type then decides the list, and records that are neither normal nor
            // special are dropped.
            questInfo = CreateQuest((int)recordQuestInfo.Index, Record_Quest_Info.eType.normal);

            // 메인 퀘스트 일때는 타입을 몰라서 Type으로 판단
            if (questInfo.Type == Record_Quest_Info.eType.normal)
            {
                m_QuestList.Add(questInfo.Index, questInfo);
            }
            else if (questInfo.Type == Record_Quest_Info.eType.special)
            {
                m_SpecialQuestList.Add(questInfo.Index, questInfo);
            }
        }

        // 일일 퀘스트 초기화
        GameKernel.TableBase dailyQuesttable = GameDatabase.FindTable("Table_Quest_Daily_Info");
        foreach (GameKernel.IRecord record in dailyQuesttable.Values)
        {
            recordQuestInfo = record as Record_Quest_Info;
            if (recordQuestInfo == null) continue;

            questInfo = CreateQuest((int)recordQuestInfo.Index, Record_Quest_Info.eType.daily);

            // Only records whose own type is daily are kept; any other record in the daily table
            // is skipped.
            if (questInfo.Type == Record_Quest_Info.eType.daily)
            {
                m_DailyQuestList.Add(questInfo.Index, questInfo);
            }
        }

        // 일러스트 퀘스트 초기화
        GameKernel.TableBase IllustQuesttable = GameDatabase.FindTable("Table_Quest_Illust_Info");
        foreach (GameKernel.IRecord record in IllustQuesttable.Values)
        {
            recordQuestInfo = record as Record_Quest_Info;
            if (recordQuestInfo == null) continue;

            questInfo = CreateQuest((int)recordQuestInfo.Index, Record_Quest_Info.eType.illust);

            // Only records whose own type is illust are kept.
            if (questInfo.Type == Record_Quest_Info.eType.illust)
            {
                m_IllustQuestList.Add(questInfo.Index, questInfo);
            }
        }

        // 길드 퀘스트 초기화
        GameKernel.TableBase guildQuesttable = GameDatabase.FindTable("Table_Quest_Guild_Info");
        foreach (GameKernel.IRecord record in guildQuesttable.Values)
        {
            recordQuestInfo = record as Record_Quest_Info;
            if (recordQuestInfo == null) continue;

            questInfo = CreateQuest((int)recordQuestInfo.Index, Record_Quest_Info.eType.guild);
            // A null result ends the guild loop, so no later guild record is loaded either.
            if (questInfo == null)
            {
                break;
            }

            if (questInfo.Type == Record_Quest_Info.eType.guild)
            {
                m_GuildQuestList.Add(questInfo.Index, questInfo);
            }
        }

        // 아프로디테 퀘스트 초기화
        GameKernel.TableBase aphroditeQuesttable = GameDatabase.FindTable("Table_Quest_Of_Aphrodite_Info");
        foreach (GameKernel.IRecord record in aphroditeQuesttable.Values)
        {
            recordQuestInfo = record as Record_Quest_Info;
            if (recordQuestInfo == null) continue;

            questInfo = CreateQuest((int)recordQuestInfo.Index, Record_Quest_Info.eType.aphrodite);
            // A null result ends the aphrodite loop, so no later aphrodite record is loaded
            // either.
            if (questInfo == null)
            {
                break;
            }

            if (questInfo.Type == Record_Quest_Info.eType.aphrodite)
            {
                // The same object goes into both lists. CheckTimelimit empties and rebuilds the
                // active list later, while the total list keeps every quest.
                m_AphroditeQuestList.Add(questInfo.Index, questInfo);
                m_AphroditeTotalQuestList.Add(questInfo.Index, questInfo);
            }
        }

        // The server state is applied only after all tables are loaded, because both reads resolve
        // indices through FindQuestInfo.
        yield return RootScript.StartRootCoroutine(Coroutine_InitQuest());
    }

    /// <summary>
    /// The completion read runs first so that finished quests are already in the complete lists. As
    /// a result, the progress read's FindQuestInfo does not find completed non-loop normal, daily,
    /// guild or illust quests. Aphrodite quests are still found through the total list.
    /// UpdateVisibleTerms runs last so that prerequisites use the final complete list.
    /// </summary>
    public IEnumerator Coroutine_InitQuest()
    {
        yield return RootScript.StartRootCoroutine(Coroutine_RequestQuestProgressCompleteRead());
        yield return RootScript.StartRootCoroutine(Coroutine_RequestQuestProgressRead());
        
        UpdateVisibleTerms();
    }

    // 서버에 요청후 진행도를 추가합니다.
    public IEnumerator Coroutine_RequestQuestProgressCreate()
    {
        // Nothing is pending, so no web service object is created.
        if (m_CreatedQuestList.Count == 0)
            yield break;

        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        // Repeats until every created quest has been sent. Each round stops enumerating at five
        // entries, and entries are removed only after the call, so the dictionary is never changed
        // while it is being enumerated. Example: 12 pending quests are sent in rounds of 5, 5 and
        // 2.
        while (m_CreatedQuestList.Count > 0)
        {
            // 서버 스펙 리스트를 만든다.
            List<create_quest_info> list_create_quest_info = new List<create_quest_info>();

            var enumerator = m_CreatedQuestList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, QuestInfo> pair = enumerator.Current;
                QuestInfo questInfo = pair.Value;

                string questProgress = string.Empty;
                // Progress travels as base64 text of the task progress ints;
                // getServerQuestProgressString does the packing.
                getServerQuestProgressString(questInfo, out questProgress);

                string questServerType = string.Empty;
                getServerQuestType(questInfo, out questServerType);

                list_create_quest_info.Add(new create_quest_info()
                {
                    i_quest_index = questInfo.Index,
                    i_quest_info = questProgress,
                    i_quest_type = questServerType
                });

                // Batch size of five for the create call.
                if (5 == list_create_quest_info.Count)
                    break;
            }

            var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_quest_progress_c_5, i_quest_progress_c_5, Quest>(
            webFacade,
            webFacade.Service.P_QUEST_PROGRESS_C_5,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_quest_progress_c_5()
            {
                i_user_no = Player_Info.instance.User_no,
                i_create_quest_list = list_create_quest_info.ToArray()
            });

            yield return arEncrypt.coroutine;
            var output = (o_quest_progress_c_5)arEncrypt.Value;

            // On failure the method calls useTouch(true) and the shared error handler, then stops.
            // This round's quests and any unsent ones stay in m_CreatedQuestList, so the next
            // flush sends them again.
            if (output.o_result != 0)
            {
                Player_Info.instance.useTouch(true);
                yield return RootScript.HandleLogicErrorWebService<o_quest_progress_c_5>(output);

                yield break;
            }

            var listEnumerator = list_create_quest_info.GetEnumerator();
            while (listEnumerator.MoveNext())
            {
                create_quest_info createdQuestInfo = listEnumerator.Current;
                QuestInfo questInfo = null;

                // A quest is moved only if it is still in the created set when the response
                // arrives.
                if (false == m_CreatedQuestList.TryGetValue(createdQuestInfo.i_quest_index, out questInfo))
                    continue;

                // Start time comes from the local clock. It is later sent as i_start_time when the
                // quest is claimed.
                questInfo.StartTime = DateTime.Now;
                // Once the quest is in the progress list, its later changes go to the updated set
                // instead of the created set.
                addCurrentProgressList(questInfo);
                m_CreatedQuestList.Remove(questInfo.Index);
            }
        }
    }

    // 서버에서 설정된 진행도를 가져온다.
    public IEnumerator Coroutine_RequestQuestProgressRead()
    {
        // Loads every progress row the server holds for this user and writes the values into the
        // matching quests' tasks.
        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_quest_progress_r, i_quest_progress_r, Quest>(
            webFacade,
            webFacade.Service.P_QUEST_PROGRESS_R,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_quest_progress_r()
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return arEncrypt.coroutine;
        var output = (o_quest_progress_r)arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_quest_progress_r>(output);

            yield break;
        }

        foreach (var info in output.o_quest_info)
        {
            var questInfo = FindQuestInfo(info.quest_index);
            if (questInfo == null)
            {
                // A row for an index that no active list holds is logged and skipped.
                Debug.LogWarning("questInfo null do check!!! " + info.quest_index);
                continue;
            }

            // The base64 text decodes to raw ints in platform byte order. BlockCopy copies exactly
            // the decoded length, so 12 bytes fill arProgress[0] to arProgress[2] and the
            // remaining slots stay 0.
            byte[] byQuestInfo = Convert.FromBase64String(info.quest_info);
            int[] arProgress = new int[10];
            Buffer.BlockCopy(byQuestInfo, 0, arProgress, 0, byQuestInfo.Length);

            int i = 0;
            foreach (var task in questInfo.TaskList)
            {
                // Tasks take the decoded values in order. The loop stops after ten tasks, the size
                // of arProgress.
                task.Progress = arProgress[i];

                if (task.Type == Quest_Task.eType.guild_Attend)
                {
                    // Guild attendance progress is set back to 0 when the guild info says the
                    // player has not attended today.
                    if (false == GuildManager.instance.MyGuildInfo.IsAttendToday())
                        task.Progress = 0;
                }

                i++;
                if (arProgress.Length <= i) break;
            }

            // Uses the server's stored start time, so a later claim sends the time the row was
            // created.
            questInfo.StartTime = info.ipt_time;
            // Once the quest is in the progress list, later changes to it are sent as updates.
            addCurrentProgressList(questInfo);
        }

       
    }

    // 서버에 전달하여 받상을 요청함.
    public IEnumerator Coroutine_RequestQuestProgressComplete(int i_questIndex, bool i_isGiveup = false)
    {
        // Claims or gives up a quest. On success it syncs the player's currencies, moves or resets
        // the quest, re-evaluates level and stage tasks, credits the daily or guild completion
        // counters, flushes dirty progress and refreshes the quest panel if it is open. An unknown
        // index returns immediately.
        QuestInfo questInfo = FindQuestInfo(i_questIndex);
        if (questInfo == null) yield break;

        // The reason sort is 1 for a claim and 0 for giving up.
        byte questReasonSort = 1;
        if (i_isGiveup)
            questReasonSort = 0;


        string questServerType = string.Empty;
        getServerQuestType(questInfo, out questServerType);

        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_quest_progress_d, i_quest_progress_d_v19, Quest>(
            webFacade,
            webFacade.Service.P_QUEST_PROGRESS_D,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_quest_progress_d_v19()
            {
                i_user_no = Player_Info.instance.User_no,
                i_quest_index = i_questIndex,
                i_reason_sort = questReasonSort,
                i_start_time = questInfo.StartTime,
                i_quest_type = questServerType,
                i_platform_user_id = Player_Info.instance.PlatformUserID
            });

        yield return arEncrypt.coroutine;
        var output = (o_quest_progress_d)arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_quest_progress_d>(output);

            yield break;
        }
        // The gain is measured before Gold is overwritten. Example: Gold 1000 and o_cur_money 1500
        // give 500, which is fed to the get_gold daily task below.
        long goldChangeValue = output.o_cur_money - Player_Info.instance.Gold;
        Player_Info.instance.Gold = output.o_cur_money;
        Player_Info.instance.Gem = (uint)output.o_cur_gem;
        Player_Info.instance.Karma = output.o_cur_karma;
        Player_Info.instance.Honor_point = output.o_cur_honor;
        Player_Info.instance.DimensionStone = (uint)output.o_cur_dimension_stone;
        // Lowering SaveCnt by one accounts for the claimed quest leaving the claimable count.
        // Example: SaveCnt 3, then a claim brings it to 2; the next read counts 2 and raises no
        // notice, but a new completion makes 3 > 2 and raises it.
        if (SaveCnt > 0)
            SaveCnt--;
        if ((int)goldChangeValue > 0)
            GetGold_QuestUpdate((int)goldChangeValue);

        if (output.o_is_changed_loyalty == 1)
        {
            if (GuildManager.instance.MyGuildInfo != null)
            {
                GuildUserinfo my = GuildManager.instance.FindGuildUser_Owner();
                if (my != null)
                {
                    my.loyalty = output.o_cur_loyalty;
                }
            }
        }

        // The mission play coin is synced only when the server reports a change.
        if (output.o_is_changed_stamina == 1)
        {
            PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
            playCoin.SetServerSyncInfo(output.o_cur_play_coin, output.o_passed_sec);
        }
        // Loop quests stay in their active list with every task's progress reset to 0, so they can
        // be done again.
        if (questInfo.Loop)
        {
            // 루프 퀘스트일 경우 진행도를 초기화한다.
            foreach(QuestTask task in questInfo.TaskList)
            {
                task.Progress = 0;
            }
        }
        else
        {
            // 한번만 가능한 퀘스트는 컴플릿 리스트로 옮겨준다.
            QuestCompleteMoveRemove(i_questIndex);
        }
        
        // Each move is a no-op when the index is not in its active dictionary, so all of them can
        // be called for any quest type.
        DailyQuestCompleteMoveRemove(i_questIndex);
        GuildQuestCompleteMoveRemove(i_questIndex);

        // Shows normal quests whose VisibleTerms names the quest just completed.
        QeustVisibleTerms(i_questIndex);

        // Removing the quest from the progress list means a loop quest's next change goes through
        // the create path again. StartTime is cleared only when the removal succeeds.
        if (removeCurrentProgressList(questInfo) == false)
        {
            Debug.LogError(string.Format("[QuestManager] Remove ProgressList is failed  quest : {0} ", questInfo.Index));
        }
        else
        {
            // remove에 성공할때만 타임을 정리 한다.
            questInfo.StartTime = DateTime.MinValue;
        }


        // The reward may have changed the account level, so the level tasks are checked again with
        // the current level as an absolute value.
        int[] progress_info = new int[2];
        progress_info[0] = (int)Player_Info.instance.Lv;
        UpdateQuestProgress(Quest_Task.eType.account_lv_achieve, progress_info);

        // 퀘스트 보상에 따른 진행도를 업데이트 한다.

        {
            // Only the index of the last cleared stage is passed. level_clear then sets every task
            // whose target is at or below it and whose stage is cleared.
            StageManager.Stage lastStage = WorldMapManager.instance.FindLastStageInfoFromAllGroup();
            if (lastStage != null)
            {
                progress_info[0] = (int)lastStage.stageInfo.Index;
                UpdateQuestProgress(Quest_Task.eType.level_clear, progress_info);
            }
        }

        // Credits the daily counter task with 1 only for a daily quest, and only while 1 to 7
        // dailies are complete. Example: after this claim 3 dailies are complete, so the check
        // passes and the counter gains 1.
        if (m_CompleteDailyQuestList.Count != 0 && m_CompleteDailyQuestList.Count < daily_quest_max && questInfo.Type == Record_Quest_Info.eType.daily)
        {
            progress_info[0] = 1;
            UpdateDailyQuestProgress(Quest_Task.eType.dailyQuestComplete, progress_info);
        }

        // The same rule for guild quests, with 1 to 3 completed guild quests.
        if (m_CompleteGuildQuestList.Count != 0 && m_CompleteGuildQuestList.Count < guild_quest_max && questInfo.Type == Record_Quest_Info.eType.guild)
        {
            progress_info[0] = 1;
            UpdateGuildQuestProgress(Quest_Task.eType.guild_QuestComplete, progress_info);
        }

        // Sends the progress changes made above before the panel refresh reads them.
        yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());

        if (PanelRoot.Contains<UIPanel_Quest>())
        {
            yield return RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_Quest>().Coroutine_Refresh());
        }
    }

    // 서버에서 퀘스트 완료 리스트를 가져온다.
    // 완료 항목을 찾아서 LSet clear 시켜준다.
    public IEnumerator Coroutine_RequestQuestProgressCompleteRead()
    {
        // Moves quests the server reports as completed into the complete lists. It then sets the
        // daily and guild counter tasks to the number of today's completions.
        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_quest_complete_r, i_quest_complete_r, Quest>(
            webFacade,
            webFacade.Service.P_QUEST_COMPLETE_R,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_quest_complete_r()
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return arEncrypt.coroutine;
        var output = (o_quest_complete_r)arEncrypt.Value;
        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_quest_complete_r>(output);
            yield break;
        }

        int iCountDaily = 0;
        int iCountGuild = 0;

        foreach (var info in output.o_quest_cp_info)
        {
            // Non-loop quests, and indices no active list holds, go to the normal complete list.
            // QuestCompleteMoveRemove does nothing unless the index is in m_QuestList, so unknown
            // indices have no effect. Loop quests stay active.
            var questInfo = FindQuestInfo(info.quest_index);

            if (questInfo != null)
            {
                if (questInfo.Loop == false)
                    QuestCompleteMoveRemove(info.quest_index);
            }
            else
                QuestCompleteMoveRemove(info.quest_index);

            // Illust completions are permanent, so they are moved regardless of the completion
            // time.
            IllustQuestCompleteMoveRemove(info.quest_index);

            // 서버에서 받은 데이터를 클라이언트에 맞게 설정 한다.
            {
                if (questInfo != null)
                {
                    // Works out the midnight that starts the day after the completion. Example: a
                    // completion at 15:30 gives 00:00 of the following day.
                    DateTime end_time = info.end_time;
                    end_time = end_time.AddDays(1);
                    DateTime nextAbleTime = new DateTime(end_time.Year, end_time.Month, end_time.Day, 0, 0, 0);

                    // Only completions whose next midnight is still ahead of local DateTime.Now,
                    // meaning today's, keep daily and guild quests in the complete lists. Older
                    // completions leave them active for the new day.
                    if (nextAbleTime > DateTime.Now)
                    {
                        if (questInfo.Type == Record_Quest_Info.eType.daily)
                        {
                            // The counter quest itself does not count toward the number of
                            // completed dailies.
                            if (questInfo.TaskList[0].Type != Quest_Task.eType.dailyQuestComplete)
                                iCountDaily = iCountDaily + 1;

                            DailyQuestCompleteMoveRemove(info.quest_index);
                        }
                        else if (questInfo.Type == Record_Quest_Info.eType.guild)
                        {
                            if (questInfo.TaskList[0].Type != Quest_Task.eType.guild_QuestComplete)
                                iCountGuild = iCountGuild + 1;

                            GuildQuestCompleteMoveRemove(info.quest_index);
                        }
                    }

                    // Aphrodite completions are moved whatever their completion time.
                    if (questInfo.Type == Record_Quest_Info.eType.aphrodite)
                    {
                        AphroditeQuestCompleteMoveRemove(info.quest_index);
                    }
                }
            }
        }

        {
            // 일일 퀘스트 완료를 준비해준다.
            QuestInfo dailyQuestInfo = FindDailyCompleteQuestInfo();
            if (dailyQuestInfo != null)
            {
                // Overwrites the counter quest's progress with the number of dailies completed
                // today and marks it dirty, so the server gets the recomputed value on the flush
                // below.
                dailyQuestInfo.TaskList[0].Progress = iCountDaily;
                updateQuestProgressDirty(dailyQuestInfo);
            }
        }

        {
            // 길드 퀘스트 완료를 준비해준다.
            QuestInfo guildQuestInfo = FindGuildCompleteQuestInfo();
            if (guildQuestInfo != null)
            {
                guildQuestInfo.TaskList[0].Progress = iCountGuild;
                updateQuestProgressDirty(guildQuestInfo);
            }
        }

        yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
        // Recorded only after the flush, so RefreshDaliyQuestView measures the day from this read.
        LastDateReadQuestProgress = DateTime.Now;
    }

    /// <summary>
    /// Restores daily and guild quests after a local day rollover. It returns early while the next
    /// midnight after the last read is still ahead of now.
    /// </summary>
    public void RefreshDaliyQuestView()
    {
        if (LastDateReadQuestProgress != DateTime.MinValue)
        {
            DateTime last_time = LastDateReadQuestProgress;
            last_time = last_time.AddDays(1);
            DateTime nextAbleTime = new DateTime(last_time.Year, last_time.Month, last_time.Day, 0, 0, 0);

            if (nextAbleTime > DateTime.Now)
                return;
        }
        else
        {
            // The first call after construction only starts the clock.
            LastDateReadQuestProgress = DateTime.Now;
            return;
        }

        // Every completed daily goes back to the active list, made visible with its progress
        // reset, and the complete list is then emptied.
        foreach (var exp in m_CompleteDailyQuestList)
        {
            QuestInfo quest = exp.Value;
            quest.IsVisible = true;
            quest.ResetProgress();
            m_DailyQuestList.Add(exp.Key, quest);
        }
        m_CompleteDailyQuestList.Clear();

        // The daily counter quest is reset even if it was never completed, because its progress
        // counted yesterday's completions.
        foreach (var exp in m_DailyQuestList)
        {
            QuestInfo quest = exp.Value;
            if (quest.TaskList[0].Type == Quest_Task.eType.dailyQuestComplete)
            {
                quest.IsVisible = true;
                quest.ResetProgress();
            }
        }

        foreach (var exp in m_CompleteGuildQuestList)
        {
            QuestInfo quest = exp.Value;
            quest.IsVisible = true;
            quest.ResetProgress();
            m_GuildQuestList.Add(exp.Key, quest);
        }
        m_CompleteGuildQuestList.Clear();

        // The guild counter quest is reset for the same reason.
        foreach (var exp in m_GuildQuestList)
        {
            QuestInfo quest = exp.Value;
            if (quest.TaskList[0].Type == Quest_Task.eType.guild_QuestComplete)
            {
                quest.IsVisible = true;
                quest.ResetProgress();
            }
        }
        // Rebuilds the aphrodite lists for the current round before the visibility pass.
        CheckTimelimit();

        LastDateReadQuestProgress = DateTime.Now;

        UpdateVisibleTerms();
    }

    //----------------------------------------------------------------
    // 일반 퀘스트 생성
    //----------------------------------------------------------------
    QuestInfo CreateQuest(int i_iIndex, Record_Quest_Info.eType i_eQuestType)
    {
        // Copies a table record into a new QuestInfo with its tasks and rewards. The table is
        // chosen by the requested type, and types with no case of their own read Table_Quest_Info.
        // Returns null when the index has no record.
        Record_Quest_Info recordQuestInfo = null;
        switch (i_eQuestType)
        {
            case Record_Quest_Info.eType.normal:
            case Record_Quest_Info.eType.special:
                recordQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Info", i_iIndex); break;
            case Record_Quest_Info.eType.daily:
                recordQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Daily_Info", i_iIndex); break;
            case Record_Quest_Info.eType.illust:
                recordQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Illust_Info", i_iIndex); break;
            case Record_Quest_Info.eType.guild:
                recordQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Guild_Info", i_iIndex); break;
            case Record_Quest_Info.eType.aphrodite:
                recordQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Of_Aphrodite_Info", i_iIndex); break;
            default:
                recordQuestInfo = (Record_Quest_Info)GameDatabase.FindRecord("Table_Quest_Info", i_iIndex); break;
        }

        if (recordQuestInfo == null) return null;

        QuestInfo retValue = new QuestInfo();
        retValue.Index = (int)recordQuestInfo.Index;
        // Stores the record's own Type rather than the argument, which is why callers check it
        // before filing the quest.
        retValue.Type = recordQuestInfo.Type;
        retValue.VisibleTerms = (int)recordQuestInfo.VisibleTerms;
        retValue.Time = (int)recordQuestInfo.Time;
        retValue.Loop = recordQuestInfo.Loop;
        retValue.AlarmMessage = recordQuestInfo.AlarmMessage;
        retValue.Hidden = recordQuestInfo.Hidden;
        retValue.Desc = recordQuestInfo.Desc;
        retValue.Sequence = (int)recordQuestInfo.Sequence;
        // New quests start hidden until UpdateVisibleTerms or a rollover shows them.
        retValue.IsVisible = false;

        List<QuestTask> taskList = new List<QuestTask>();
        foreach (Quest_Task task in recordQuestInfo.TaskList)
        {
            QuestTask questTask = new QuestTask();

            questTask.Type = task.Type;
            questTask.Target = (int)task.Target;
            questTask.value1 = (int)task.value1;
            questTask.value2 = (int)task.value2;
            questTask.Goal = (int)task.Goal;
            questTask.Desc = task.Desc;
            questTask.Progress = 0; // 0% 인덱스 임

            taskList.Add(questTask);
        }
        retValue.TaskList = taskList.ToArray();


        List<QuestReward> rewardList = new List<QuestReward>();
        foreach (Quest_Reward reward in recordQuestInfo.RewardList)
        {
            QuestReward rewardData = new QuestReward();
            rewardData.Type = reward.Type;
            rewardData.Value = (int)reward.Value;
            rewardData.Desc = reward.DescKey;
            rewardList.Add(rewardData);
        }
        retValue.RewardList = rewardList.ToArray();

        return retValue;
    }

    //----------------------------------------------------------------
    // 퀘스트 표시 여부 업데이트(이전 퀘스트 완료시 표시 함수)
    //----------------------------------------------------------------
    void UpdateVisibleTerms()
    {
        // Recomputes visibility for every active list from the completion state.
        var enumerator = m_QuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = enumerator.Current;
            // A normal quest with a nonzero VisibleTerms is visible only while that quest is in
            // m_CompleteQuestList. A VisibleTerms of 0 means the quest is always visible.
            if (quest.Value.VisibleTerms != 0)
            {
                QuestInfo completeQuestInfo = FindCompleteQuestInfo(quest.Value.VisibleTerms);
                if (completeQuestInfo != null)
                    quest.Value.IsVisible = true;
                else
                    quest.Value.IsVisible = false;
            }
            else quest.Value.IsVisible = true;
        }


        // Daily, illust and guild quests are always visible while they are in their active lists.
        var dailyenumerator = m_DailyQuestList.GetEnumerator();
        while (dailyenumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = dailyenumerator.Current;
            quest.Value.IsVisible = true;
        }

        var illustenumerator = m_IllustQuestList.GetEnumerator();
        while (illustenumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = illustenumerator.Current;
            quest.Value.IsVisible = true;
        }

        var guildenumerator = m_GuildQuestList.GetEnumerator();
        while (guildenumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = guildenumerator.Current;
            quest.Value.IsVisible = true;
        }

        var aphroditeeenumerator = m_AphroditeQuestList.GetEnumerator();
        while (aphroditeeenumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = aphroditeeenumerator.Current;
            // Aphrodite quests follow the chain. With aphrodite_complete_index 5, the quest whose
            // VisibleTerms is 5 is shown and the other quests with a nonzero VisibleTerms are
            // hidden, while any quest with VisibleTerms 0 stays visible.
            if (quest.Value.VisibleTerms != 0)
            {
                if (aphrodite_complete_index == quest.Value.VisibleTerms)
                    quest.Value.IsVisible = true;
                else
                    quest.Value.IsVisible = false;
            }
            else quest.Value.IsVisible = true;
        }
    }

    //퀘스트 완료시 예약된 퀘스트 열어줌
    void QeustVisibleTerms(int i_iTerms)
    {
        // Only turns quests on; quests with any other VisibleTerms keep their current state.
        var enumerator = m_QuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = enumerator.Current;
            if (i_iTerms == quest.Value.VisibleTerms)
                quest.Value.IsVisible = true;
        }
    }

    //----------------------------------------------------------------
    // 특정 퀘스트 완료로 취급. 일반퀘스트 전용
    //----------------------------------------------------------------
    void QuestCompleteMoveRemove(int i_iIndex)
    {
        // Hides the quest and moves the same object to the complete list. The ContainsKey guard
        // prevents a duplicate-key error when an index arrives twice.
        if (m_QuestList.ContainsKey(i_iIndex))
        {
            m_QuestList[i_iIndex].IsVisible = false;
            if (!m_CompleteQuestList.ContainsKey(i_iIndex))
                m_CompleteQuestList.Add(i_iIndex, m_QuestList[i_iIndex]);
            m_QuestList.Remove(i_iIndex);
        }
    }

    void DailyQuestCompleteMoveRemove(int i_iIndex)
    {
        // The daily version of the move.
        if (m_DailyQuestList.ContainsKey(i_iIndex))
        {
            m_DailyQuestList[i_iIndex].IsVisible = false;
            if (!m_CompleteDailyQuestList.ContainsKey(i_iIndex))
                m_CompleteDailyQuestList.Add(i_iIndex, m_DailyQuestList[i_iIndex]);
            m_DailyQuestList.Remove(i_iIndex);
        }
    }

    void IllustQuestCompleteMoveRemove(int i_iIndex)
    {
        // The illust version of the move.
        if (m_IllustQuestList.ContainsKey(i_iIndex))
        {
            m_IllustQuestList[i_iIndex].IsVisible = false;
            if (!m_CompleteIllustQuestList.ContainsKey(i_iIndex))
                m_CompleteIllustQuestList.Add(i_iIndex, m_IllustQuestList[i_iIndex]);
            m_IllustQuestList.Remove(i_iIndex);
        }
    }

    void GuildQuestCompleteMoveRemove(int i_iIndex)
    {
        // The guild version of the move.
        if (m_GuildQuestList.ContainsKey(i_iIndex))
        {
            m_GuildQuestList[i_iIndex].IsVisible = false;
            if (!m_CompleteGuildQuestList.ContainsKey(i_iIndex))
                m_CompleteGuildQuestList.Add(i_iIndex, m_GuildQuestList[i_iIndex]);
            m_GuildQuestList.Remove(i_iIndex);
        }
    }

    void AphroditeQuestCompleteMoveRemove(int i_iIndex)
    {
        // The aphrodite version of the move. m_AphroditeTotalQuestList keeps the object
        // regardless.
        if (m_AphroditeQuestList.ContainsKey(i_iIndex))
        {
            m_AphroditeQuestList[i_iIndex].IsVisible = false;
            if (!m_CompleteAphroditeQuestList.ContainsKey(i_iIndex))
                m_CompleteAphroditeQuestList.Add(i_iIndex, m_AphroditeQuestList[i_iIndex]);
            m_AphroditeQuestList.Remove(i_iIndex);
        }
    }

    //----------------------------------------------------------------
    // 차후 지속적인 퀘스트가 있을 경우를 대비 변경을 위해 함수로 분리 해둔다.
    //----------------------------------------------------------------
    void RemoveQuest(int i_iIndex)
    {
        if (m_QuestList.ContainsKey(i_iIndex)) m_QuestList.Remove(i_iIndex);
        else if (m_SpecialQuestList.ContainsKey(i_iIndex)) m_SpecialQuestList.Remove(i_iIndex);
    }

    //----------------------------------------------------------------
    // 넘겨진 인덱스가 존재 하는지 체크한다.
    // 넘겨진 인덱스를 기준으로 존재하면 그 인덱스의 객제를 리턴한다.
    //----------------------------------------------------------------
    public QuestInfo FindQuestInfo(int i_iIndex)
    {
        // Searches normal, special, daily, illust, guild and then the aphrodite total list, and
        // returns the first match. The normal, daily, illust and guild complete lists are not
        // searched, so a completed non-loop quest returns null.
        if (m_QuestList.ContainsKey(i_iIndex))
            return m_QuestList[i_iIndex];

        if (m_SpecialQuestList.ContainsKey(i_iIndex))
            return m_SpecialQuestList[i_iIndex];

        if (m_DailyQuestList.ContainsKey(i_iIndex))
            return m_DailyQuestList[i_iIndex];

        if (m_IllustQuestList.ContainsKey(i_iIndex))
            return m_IllustQuestList[i_iIndex];

        if (m_GuildQuestList.ContainsKey(i_iIndex))
            return m_GuildQuestList[i_iIndex];

        if (m_AphroditeTotalQuestList.ContainsKey(i_iIndex))
            return m_AphroditeTotalQuestList[i_iIndex];

        return null;
    }

    public QuestInfo FindCompleteQuestInfo(int i_iIndex)
    {
        if (m_CompleteQuestList.ContainsKey(i_iIndex))
            return m_CompleteQuestList[i_iIndex];

        return null;
    }

    public QuestInfo FindCompleteDailyQuestInfo(int i_iIndex)
    {
        if (m_CompleteDailyQuestList.ContainsKey(i_iIndex))
            return m_CompleteDailyQuestList[i_iIndex];

        return null;
    }

    public QuestInfo FindCompleteGuildQuestInfo(int i_iIndex)
    {
        if (m_CompleteGuildQuestList.ContainsKey(i_iIndex))
            return m_CompleteGuildQuestList[i_iIndex];

        return null;
    }

    public QuestInfo FindCompleteAphorditeQuestInfo(int i_iIndex)
    {
        if (m_CompleteAphroditeQuestList.ContainsKey(i_iIndex))
            return m_CompleteAphroditeQuestList[i_iIndex];

        return null;
    }

    /// <summary>
    /// Checks the progress list first, which can hold a quest of any type, then the active
    /// aphrodite list.
    /// </summary>
    public QuestInfo FindProgressAphroditeQuestInfo(int i_iIndex)
    {
        if (m_ProgressQuestList.ContainsKey(i_iIndex))
            return m_ProgressQuestList[i_iIndex];
        if (m_AphroditeQuestList.ContainsKey(i_iIndex))
            return m_AphroditeQuestList[i_iIndex];

        return null;
    }
    //---------------------------------------------
    // User Quest Time
    public void UpdateQuestTime()
    {
        // Expected to run every frame. Once a second has built up, the whole seconds are taken off
        // each special quest's Time and any fraction is dropped when the counter resets. Example:
        // 1.02 s subtracts 1.
        timeStamp += Time.deltaTime;
        if (timeStamp < 1.0f) return;

        // 잔여 시간 업데이드
        var enumerator = m_SpecialQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> item = enumerator.Current;
            // Special quests with a negative Time are left unchanged; others stop at 0.
            if (item.Value.Time >= 0)
            {
                item.Value.Time -= (int)timeStamp;
                if (0 > item.Value.Time) item.Value.Time = 0;
            }
        }

        timeStamp = 0.0f;
    }

    //--------------------------------------------
    // Quest Progress
    public QuestInfo[] GetQuestVisibleList(Quest_Task.eType i_eType)
    {
        // Gathers visible normal quests that have a task of the given type. A quest is added once
        // for each of its tasks of that type.
        List<QuestInfo> retQuestInfo = new List<QuestInfo>();

        var enumeratorQuest = m_QuestList.GetEnumerator();
        while (enumeratorQuest.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = enumeratorQuest.Current;
            if (quest.Value.IsVisible)
            {
                foreach (QuestTask task in quest.Value.TaskList)
                {
                    if (i_eType == task.Type)
                    {
                        retQuestInfo.Add(quest.Value);
                    }
                }
            }
        }
        return retQuestInfo.ToArray();
    }

    QuestInfo[] GetDailyQuestVisibleList(Quest_Task.eType i_eType)
    {
        // The same gathering for the daily list.
        List<QuestInfo> retQuestInfo = new List<QuestInfo>();

        var enumeratorQuest = m_DailyQuestList.GetEnumerator();
        while (enumeratorQuest.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = enumeratorQuest.Current;
            if (quest.Value.IsVisible)
            {
                foreach (QuestTask task in quest.Value.TaskList)
                {
                    if (i_eType == task.Type)
                    {
                        retQuestInfo.Add(quest.Value);
                    }
                }
            }
        }
        return retQuestInfo.ToArray();
    }

    QuestInfo[] GetGuildQuestVisibleList(Quest_Task.eType i_eType)
    {
        // The same gathering for the guild list.
        List<QuestInfo> retQuestInfo = new List<QuestInfo>();

        var enumeratorQuest = m_GuildQuestList.GetEnumerator();
        while (enumeratorQuest.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = enumeratorQuest.Current;
            if (quest.Value.IsVisible)
            {
                foreach (QuestTask task in quest.Value.TaskList)
                {
                    if (i_eType == task.Type)
                    {
                        retQuestInfo.Add(quest.Value);
                    }
                }
            }
        }
        return retQuestInfo.ToArray();
    }

    QuestInfo[] GetAphroditeQuestVisibleList(Quest_Task.eType i_eType)
    {
        // The same gathering for the active aphrodite list.
        List<QuestInfo> retQuestInfo = new List<QuestInfo>();

        var enumeratorQuest = m_AphroditeQuestList.GetEnumerator();
        while (enumeratorQuest.MoveNext())
        {
            KeyValuePair<int, QuestInfo> quest = enumeratorQuest.Current;
            if (quest.Value.IsVisible)
            {
                foreach (QuestTask task in quest.Value.TaskList)
                {
                    if (i_eType == task.Type)
                    {
                        retQuestInfo.Add(quest.Value);
                    }
                }
            }
        }
        return retQuestInfo.ToArray();
    }

    QuestInfo FindDailyCompleteQuestInfo()
    {
        // Finds the daily counter quest, the one whose first task is dailyQuestComplete. It looks
        // in the active list first and then the complete list, so it is found either way.
        var enumerator = m_DailyQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> pair = enumerator.Current;
            if (pair.Value.TaskList[0].Type == Quest_Task.eType.dailyQuestComplete)
            {
                return enumerator.Current.Value;
            }
        }

        enumerator = m_CompleteDailyQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> pair = enumerator.Current;
            if (pair.Value.TaskList[0].Type == Quest_Task.eType.dailyQuestComplete)
            {
                return enumerator.Current.Value;
            }
        }

        return null;
    }

    QuestInfo FindGuildCompleteQuestInfo()
    {
        // Finds the guild counter quest in the same order.
        var enumerator = m_GuildQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> pair = enumerator.Current;
            if (pair.Value.TaskList[0].Type == Quest_Task.eType.guild_QuestComplete)
            {
                return enumerator.Current.Value;
            }
        }

        enumerator = m_CompleteGuildQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> pair = enumerator.Current;
            if (pair.Value.TaskList[0].Type == Quest_Task.eType.guild_QuestComplete)
            {
                return enumerator.Current.Value;
            }
        }

        return null;
    }

    QuestInfo FindAphroditeCompleteQuestInfo()
    {
        var enumerator = m_AphroditeQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> pair = enumerator.Current;
            if (pair.Value.TaskList[0].Type == Quest_Task.eType.aphroditeQuestComplete)
            {
                return enumerator.Current.Value;
            }
        }

        enumerator = m_CompleteAphroditeQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, QuestInfo> pair = enumerator.Current;
            if (pair.Value.TaskList[0].Type == Quest_Task.eType.aphroditeQuestComplete)
            {
                return enumerator.Current.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Adds i_arg[0] to each unfinished task of every visible daily quest that has a task of this
    /// type, then caps at Goal. Example: progress 3, goal 5 and an argument of 4 give 7, which is
    /// capped to 5. Types missing from the case list change nothing.
    /// </summary>
    public void UpdateDailyQuestProgress(Quest_Task.eType i_eType, params int[] i_arg)
    {
        if (i_arg.Length == 0) return;

        QuestInfo[] dailyQuestInfo = GetDailyQuestVisibleList(i_eType);
        switch (i_eType)
        {
            case Quest_Task.eType.get_gold:
            case Quest_Task.eType.use_stamina:
            case Quest_Task.eType.get_hero:
            case Quest_Task.eType.check_specialEvent:
            case Quest_Task.eType.get_Item_InMailBox:
            case Quest_Task.eType.pikunMountain_try:
            case Quest_Task.eType.tower_try:
            case Quest_Task.eType.vote_achieve_max:
            case Quest_Task.eType.dailyQuestComplete:
            case Quest_Task.eType.mission_try:
            case Quest_Task.eType.arena_try:
            case Quest_Task.eType.send_stamina:
            case Quest_Task.eType.pvpleague_try:
            case Quest_Task.eType.raid_complete:
                {
                    foreach (QuestInfo item in dailyQuestInfo)
                    {
                        foreach (QuestTask task in item.TaskList)
                        {
                            if (!task.IsComplete)
                            {
                                task.Progress += i_arg[0];
                                if (task.Progress > task.Goal)
                                {
                                    task.Progress = task.Goal;
                                }
                                // Called once per task; updateQuestProgressDirty ignores indices
                                // that are already queued.
                                updateQuestProgressDirty(item);
                            }
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// The guild version of the additive update, for the four guild task types.
    /// </summary>
    public void UpdateGuildQuestProgress(Quest_Task.eType i_eType, int[] i_arg)
    {
        if (i_arg.Length == 0) return;

        QuestInfo[] guildQuestInfo = GetGuildQuestVisibleList(i_eType);
        switch (i_eType)
        {
            case Quest_Task.eType.guild_Attend:
            case Quest_Task.eType.guild_boss_try:
            case Quest_Task.eType.guild_tower:
            case Quest_Task.eType.guild_QuestComplete:
                {
                    foreach (QuestInfo item in guildQuestInfo)
                    {
                        foreach (QuestTask task in item.TaskList)
                        {
                            if (!task.IsComplete)
                            {
                                task.Progress += i_arg[0];
                                if (task.Progress > task.Goal)
                                {
                                    task.Progress = task.Goal;
                                }
                                updateQuestProgressDirty(item);
                            }
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Updates visible normal quests in one of four ways, chosen by the task type: stage clear
    /// checks, target-matched increments, plain increments, or absolute values. The result is
    /// capped at each task's Goal, and changed quests are marked dirty.
    /// </summary>
    public void UpdateQuestProgress(Quest_Task.eType i_eType, params int[] i_arg)
    {
        if (i_arg.Length == 0) return;

        QuestInfo[] vQuestInfo = GetQuestVisibleList(i_eType);
        switch (i_eType)
        {
            case Quest_Task.eType.level_clear:
                {
                    foreach (QuestInfo item in vQuestInfo)
                    {
                        foreach (QuestTask task in item.TaskList)
                        {
                            // Any task whose target is at or below the given stage index is set to
                            // 1 once that stage is cleared. Example: an argument of 20 with a
                            // cleared target 15 sets the task to 1.
                            if (task.Target <= i_arg[0])
                            {
                                StageManager.Stage stage = StageManager.instance.FinedStageAllGroup(task.Target);
                                if (stage != null && stage.isClear && !task.IsComplete)
                                {
                                    task.Progress = 1;
                                    updateQuestProgressDirty(item);
                                }
                            }
                        }
                    }
                }
                break;

            case Quest_Task.eType.level_clear_boss:
            case Quest_Task.eType.npc_kill:
            case Quest_Task.eType.obj_destroy:
            case Quest_Task.eType.lv_achieve_1:
            case Quest_Task.eType.lv_achieve_2:
            case Quest_Task.eType.lv_achieve_3:
            case Quest_Task.eType.lv_achieve_4:
            case Quest_Task.eType.lv_achieve_5:
            case Quest_Task.eType.lv_achieve_6:
            case Quest_Task.eType.mix_achieve_max:
            case Quest_Task.eType.hero_level:
            case Quest_Task.eType.lv_achieve_7:
                {
                    foreach (QuestInfo item in vQuestInfo)
                    {
                        foreach (QuestTask task in item.TaskList)
                        {
                            // Only tasks whose Target equals i_arg[0] advance, and they advance by
                            // i_arg[1]. This group therefore needs two arguments.
                            if (task.Target == i_arg[0] && !task.IsComplete)
                            {
                                task.Progress += i_arg[1];
                                if (task.Progress > task.Goal)
                                {
                                    task.Progress = task.Goal;
                                }
                                updateQuestProgressDirty(item);
                            }
                        }
                    }
                }
                break;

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
            case Quest_Task.eType.wave_try:
            case Quest_Task.eType.hero_sell:
            case Quest_Task.eType.friend_join:
            case Quest_Task.eType.friend_count:
            case Quest_Task.eType.send_stamina:
            case Quest_Task.eType.AttributeDungeon_try:
                {
                    foreach (QuestInfo item in vQuestInfo)
                    {
                        foreach (QuestTask task in item.TaskList)
                        {
                            if (!task.IsComplete)
                            {
                                // Plain counters advance by i_arg[0].
                                task.Progress += i_arg[0];
                                if (task.Progress > task.Goal)
                                {
                                    task.Progress = task.Goal;
                                }
                                updateQuestProgressDirty(item);
                            }
                        }
                    }
                }
                break;

            case Quest_Task.eType.account_lv_achieve:
            case Quest_Task.eType.arena_victory_count:
            case Quest_Task.eType.wave_success:
            case Quest_Task.eType.illust_hero_count:
            case Quest_Task.eType.transcend_Step5:
            case Quest_Task.eType.transcend_7StarStep5:
                {
                    foreach (QuestInfo item in vQuestInfo)
                    {
                        foreach (QuestTask task in item.TaskList)
                        {
                            if (!task.IsComplete)
                            {
                                // The argument is an absolute value such as the current level. An
                                // unchanged value skips the dirty mark, so no server update is
                                // queued.
                                if (task.Progress == i_arg[0]) continue;

                                task.Progress = i_arg[0];
                                if (task.Progress > task.Goal)
                                {
                                    task.Progress = task.Goal;
                                }
                                updateQuestProgressDirty(item);
                            }
                        }
                    }
                }
                break;
        }
    }

    public void UpdateAphroditeQuestProgress(Quest_Task.eType i_eType, params int[] i_arg)
    {
        // Advances aphrodite quests. Every event except the completion event is ignored while the
        // aphrodite coin count is zero or less.
        if (i_arg.Length == 0) return;

        if(i_eType != Quest_Task.eType.aphroditeQuestComplete)
        {
            PlayCoin cPlayCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.AphroditeQuest);
            if (0 >= cPlayCoin.Current)
            {
                return;
            }
        }

        QuestInfo[] aphroditeQuestInfo = GetAphroditeQuestVisibleList(i_eType);
        switch (i_eType)
        {
            case Quest_Task.eType.get_hero:
            case Quest_Task.eType.tower_try:
            case Quest_Task.eType.aphroditeQuestComplete:
            case Quest_Task.eType.practise_try:
            case Quest_Task.eType.get_soulStone:
            case Quest_Task.eType.essenceStamp_try:
            case Quest_Task.eType.transcend_try:
            case Quest_Task.eType.totalWar_try:
            case Quest_Task.eType.eventdungeon_try:
            case Quest_Task.eType.arena_success:
            case Quest_Task.eType.wave_try:
            {
                foreach (QuestInfo item in aphroditeQuestInfo)
                {
                    foreach (QuestTask task in item.TaskList)
                    {
                        if (!task.IsComplete && item.IsVisible)
                        {
                            // Same additive cap as the daily update. Example: progress 1, goal 3
                            // and an argument of 1 give 2.
                            task.Progress += i_arg[0];
                            if (task.Progress > task.Goal)
                            {
                                task.Progress = task.Goal;
                            }
                            updateQuestProgressDirty(item);
                        }
                    }
                }
            }
            break;
            case Quest_Task.eType.mix_achieve:
            case Quest_Task.eType.mission_try:
            case Quest_Task.eType.friend_join:
            case Quest_Task.eType.AttributeDungeon_try:
            {
                foreach (QuestInfo item in aphroditeQuestInfo)
                {
                    foreach (QuestTask task in item.TaskList)
                    {
                        if (!task.IsComplete)
                        {
                            // The second group adds i_arg[0] in the same way.
                            task.Progress += i_arg[0];
                            if (task.Progress > task.Goal)
                            {
                                task.Progress = task.Goal;
                            }
                            updateQuestProgressDirty(item);
                        }
                    }
                }
            }
            break;
        }
    }

    void updateQuestProgressDirty(QuestInfo questInfo)
    {
        // Quests with a server row go to the updated set; all others go to the created set. Repeat
        // calls for a queued index are ignored, so each index appears at most once per set.
        if (m_ProgressQuestList.ContainsKey(questInfo.Index))
        {
            if (m_UpdatedQuestList.ContainsKey(questInfo.Index))
                return;

            m_UpdatedQuestList.Add(questInfo.Index, questInfo);
        }
        else
        {
            if (m_CreatedQuestList.ContainsKey(questInfo.Index))
                return;

            m_CreatedQuestList.Add(questInfo.Index, questInfo);
        }
    }

    void addCurrentProgressList(QuestInfo questInfo)
    {
        // Ignores repeats so that Add cannot throw on a duplicate index.
        if (m_ProgressQuestList.ContainsKey(questInfo.Index))
            return;

        m_ProgressQuestList.Add(questInfo.Index, questInfo);
    }

    bool removeCurrentProgressList(QuestInfo questInfo)
    {
        // Returns false when the quest had no progress row.
        return m_ProgressQuestList.Remove(questInfo.Index);
    }

    //----------------------------------------------------------------
    // 서버에 변경된 퀘스트 리스트를 전송한다.
    //----------------------------------------------------------------
    public IEnumerator Coroutine_UpdateQuestProgress_10()
    {
        // Sends every queued change to the server in batches. It stops at the first failure, and
        // entries not yet acknowledged stay queued.
        if (m_UpdatedQuestList.Count == 0)
            yield break;

        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        while (m_UpdatedQuestList.Count > 0)
        {
            // 서버 스펙 리스트를 만든다.
            List<update_quest_info> list_upt_quest_info = new List<update_quest_info>();

            var enumerator = m_UpdatedQuestList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, QuestInfo> pair = enumerator.Current;

                QuestInfo questInfo = pair.Value;

                string questProgress = string.Empty;
                getServerQuestProgressString(questInfo, out questProgress);

                list_upt_quest_info.Add(new update_quest_info()
                {
                    i_quest_index = questInfo.Index,
                    i_quest_info = questProgress
                });

                // Batch size of ten. Example: 23 queued quests are sent as 10, 10 and 3.
                if (10 == list_upt_quest_info.Count)
                    break;
            }

            var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_quest_progress_u_10, i_quest_progress_u_10, Quest>(
                webFacade,
                webFacade.Service.P_QUEST_PROGRESS_U_10,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_quest_progress_u_10()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_update_quest_info = list_upt_quest_info.ToArray()
                });

            yield return arEncrypt.coroutine;
            var output = (o_quest_progress_u_10)arEncrypt.Value;

            // On failure the method calls useTouch(true) and the shared error handler, then stops.
            // The batch stays in m_UpdatedQuestList for the next flush.
            if (output.o_result != 0)
            {
                Player_Info.instance.useTouch(true);
                yield return RootScript.HandleLogicErrorWebService<o_quest_progress_u_10>(output);

                yield break;
            }

            var listEnumerator = list_upt_quest_info.GetEnumerator();
            while (listEnumerator.MoveNext())
            {
                update_quest_info uptQuestInfo = listEnumerator.Current;
                // Removes the sent indices only after a successful response.
                m_UpdatedQuestList.Remove(uptQuestInfo.i_quest_index);
            }
        }
    }

    void getServerQuestType(QuestInfo questInfo, out string questServerType)
    {
        // Maps the quest type to the one-letter code the server expects. Normal quests and any
        // type without a case, special included, send O.
        questServerType = string.Empty;
        switch (questInfo.Type)
        {
            case Record_Quest_Info.eType.daily: questServerType = "D"; break;
            case Record_Quest_Info.eType.normal: questServerType = "O"; break;
            case Record_Quest_Info.eType.illust: questServerType = "L"; break;
            case Record_Quest_Info.eType.guild: questServerType = "G"; break;
            case Record_Quest_Info.eType.aphrodite: questServerType = "A"; break;
            default: questServerType = "O"; break;
        }
    }

    void getServerQuestProgressString(QuestInfo questInfo, out string questProgress)
    {
        // Packs the progress of up to three tasks into three ints, 12 bytes in platform byte
        // order, with unused slots left at 0, then base64-encodes them. Example: progress 2 and 5
        // become the ints 2, 5, 0 and a 16-character string.
        int[] arProgress = new int[3];
        int i = 0;
        foreach (var task in questInfo.TaskList)
        {
            arProgress[i] = task.Progress;

            i++;
        }

        int num_count = arProgress.Length * 4;
        byte[] byQuestInfo = new byte[num_count];
        Buffer.BlockCopy(arProgress, 0, byQuestInfo, 0, byQuestInfo.Length);

        questProgress = System.Convert.ToBase64String(byQuestInfo);
    }

    public IEnumerator Coroutine_FlushQuestCreateAndUpdate()
    {
        // Creation runs first, so quests that get a server row in this pass are in the progress
        // list before the update pass. Their later changes are then sent as updates.
        yield return RootScript.StartRootCoroutine(Coroutine_RequestQuestProgressCreate());
        yield return RootScript.StartRootCoroutine(Coroutine_UpdateQuestProgress_10());
    }

    // =========================================================================================================
    // Aphrodite Quest
    bool startQuestAlrm = false;
    /// <summary>
    /// Claimable count last seen by QuestCompleteCount; startQuestAlrm marks whether it has been
    /// set since Release.
    /// </summary>
    int SaveCnt = 0;

    public IEnumerator Coroutine_P_QUEST_APHRODITE_PROGRESS_D()
    {
        // Reports the current aphrodite quest as done, then moves the chain on. The server returns
        // the completed index, and the active quest whose VisibleTerms equals it becomes current
        // and visible. The aphrodite coin is then synced from the response.
        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_quest_aphrodite_progress_d, i_quest_aphrodite_progress_d, Quest>(
            webFacade,
            webFacade.Service.P_QUEST_APHRODITE_PROGRESS_D,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_quest_aphrodite_progress_d()
            {
                i_user_no = Player_Info.instance.User_no,
                i_quest_index = aphrodite_current_Index
            });

        yield return arEncrypt.coroutine;
        var output = (o_quest_aphrodite_progress_d)arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_quest_aphrodite_progress_d>(output);
            yield break;
        }

        AphroditeQuestCompleteMoveRemove(aphrodite_current_Index);
        // aphrodite_complete_count takes the Sequence of the quest just completed, and the quest
        // leaves the progress list. CheckTimelimit later rebuilds only quests with a higher
        // Sequence.
        if (m_CompleteAphroditeQuestList.Count != 0)
        {
            aphrodite_complete_count = m_CompleteAphroditeQuestList[aphrodite_current_Index].Sequence;
            removeCurrentProgressList(m_CompleteAphroditeQuestList[aphrodite_current_Index]);//퀘스트 완료처리
        }
        else
        {
            aphrodite_complete_count = 0;
        }

        var enumerator = AphroditeQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value != null)
            {
                if (output.o_quest_index == enumerator.Current.Value.VisibleTerms)
                {
                    aphrodite_complete_index = output.o_quest_index;
                    aphrodite_current_Index = enumerator.Current.Value.Index;
                    enumerator.Current.Value.IsVisible = true;
                }
            }
        }

        PlayCoin cPlayCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.AphroditeQuest);
        cPlayCoin.SetServerSyncInfo(output.o_coin, output.o_passed_sec);

        if (m_AphroditeQuestList.Count != 0)
        {
            // If the new current quest's first task is the all-clear type, it is credited at once
            // and flushed. The message's confirm button then calls AllClearAphroditeQuest, which
            // runs this method again for that final quest.
            if (m_AphroditeQuestList[aphrodite_current_Index].TaskList[0].Type == Quest_Task.eType.aphroditeQuestComplete)
            {
                int[] progress_info = new int[2];
                progress_info[0] = 1;
                UpdateAphroditeQuestProgress(Quest_Task.eType.aphroditeQuestComplete, progress_info);
                yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());

                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Aphrodite.Complete.All"), AllClearAphroditeQuest);

                yield break;
            }
        }
        else
        {
            // An empty active list resets both indices, so the next rebuild starts from the
            // beginning of the chain.
            aphrodite_complete_index = 0;
            aphrodite_current_Index = 0;
        }

        if (PanelRoot.Contains<UIPanel_QuestOfAphrodite>())
        {
            PanelRoot.Get<UIPanel_QuestOfAphrodite>().Update_QuestInfo();
        }
    }

    void AllClearAphroditeQuest()
    {
        // Confirm callback that completes the final aphrodite quest on the server.
        RootScript.StartRootCoroutine(Coroutine_P_QUEST_APHRODITE_PROGRESS_D());
    }

    public IEnumerator Coroutine_CheckAllAphrodteQuestClear()
    {
        //마지막퀘스트가 완료되고 서버에 전송이 안됐을때 강제로 서버 완료처리한다.
        QuestInfo questInfo = FindProgressAphroditeQuestInfo(aphrodite_current_Index);

        if (questInfo != null)
        {
            if (questInfo.TaskList[0].Type == Quest_Task.eType.aphroditeQuestComplete)
            {
                int[] progress_info = new int[2];
                progress_info[0] = 1;
                UpdateAphroditeQuestProgress(Quest_Task.eType.aphroditeQuestComplete, progress_info);
                yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
            }
        }
    }

    // 아프로디테 퀘스트 만료시간.
    public IEnumerator Coroutine_P_QUEST_APHRODITE_EXPIRE_TIME_C()
    {
        // Fetches a new expiry time for the aphrodite round and stores it in
        // aphrodite_expire_time.
        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_quest_aphrodite_expire_time_c, i_quest_aphrodite_expire_time_c, Quest>(
            webFacade,
            webFacade.Service.P_QUEST_APHRODITE_EXPIRE_TIME_C,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_quest_aphrodite_expire_time_c()
            {
                i_user_no = Player_Info.instance.User_no
            });

        yield return arEncrypt.coroutine;
        var output = (o_quest_aphrodite_expire_time_c)arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_quest_aphrodite_expire_time_c>(output);
            yield break;
        }
        aphrodite_expire_time = output.o_expire;
    }

    public IEnumerator Coroutine_P_QUEST_APHRODITE_CONIN_R()
    {
        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        // Reads the aphrodite coin state with a game type of N and records the server time of the
        // read, which IsNeedReadCoinTime uses.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_play_board_r_by_teyp, i_game_play_board_r_by_teyp, Quest>(
            webFacade,
            webFacade.Service.P_QUEST_APHRODITE_CONIN_R,
            webFacade.Service.BeginSP_CALL_RAW,
            webFacade.Service.EndSP_CALL_RAW,
            new i_game_play_board_r_by_teyp()
            {
                i_user_no = Player_Info.instance.User_no,
                i_game_type = "N"
            });

        yield return arEncrypt.coroutine;
        var output = (o_game_play_board_r_by_teyp)arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_game_play_board_r_by_teyp>(output);
            yield break;
        }

        PlayCoin cPlayCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.AphroditeQuest);
        cPlayCoin.SetServerSyncInfo(output.o_coin, output.o_passed_sec);

        m_LastCoinReadTime = Player_Info.instance._serverDateTime.GetServerDateTime();
    }

    private IEnumerator RefreshAphroditeQusetInfoList()
    {
        // Starts a new round from the beginning of the chain. The current index becomes the quest
        // whose VisibleTerms is 0, and the whole total list goes back into the active list.
        aphrodite_complete_index = 0;

        var enumerator = m_AphroditeTotalQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Value != null)
            {
                if (aphrodite_complete_index == enumerator.Current.Value.VisibleTerms)
                {
                    aphrodite_current_Index = enumerator.Current.Value.Index;
                }

                var quest = enumerator.Current.Value;
                quest.IsVisible = true;

                // Carries over first-task progress from the quest's entry in the progress list;
                // quests without an entry have their progress reset.
                if (m_ProgressQuestList.ContainsKey(enumerator.Current.Value.Index))
                    quest.TaskList[0].Progress = m_ProgressQuestList[enumerator.Current.Value.Index].TaskList[0].Progress;
                else
                    quest.ResetProgress();

                // Add relies on CheckTimelimit having emptied m_AphroditeQuestList beforehand.
                m_AphroditeQuestList.Add(enumerator.Current.Value.Index, quest);
            }
        }

        UpdateVisibleTerms();

        yield break;
    }

    /// <summary>
    /// Rebuilds the active aphrodite list. If the round has expired, it requests a new expiry and
    /// restarts the chain. If it has not expired and nothing is completed yet, it also restarts.
    /// Otherwise it restores only quests whose Sequence is above the completed count. Example: a
    /// completed count of 3 restores the quests with Sequence 4 and above.
    /// </summary>
    public void CheckTimelimit()
    {
        // 굳이 초기화할필요 없지만 혹시모르니...
        m_AphroditeQuestList.Clear();
        // The completed list is cleared too, so aphrodite_complete_count rather than this list
        // holds how far the chain got.
        m_CompleteAphroditeQuestList.Clear();

        //여기서 시작점 검색
        if (Aphrodite_RemainTime.TotalSeconds <= 0.0f)
        {
            RootScript.StartRootCoroutine(Coroutine_P_QUEST_APHRODITE_EXPIRE_TIME_C());
            RootScript.StartRootCoroutine(RefreshAphroditeQusetInfoList());
        }
        else
        {
            if (aphrodite_complete_index == 0)
            {
                RootScript.StartRootCoroutine(RefreshAphroditeQusetInfoList());//db에 완료정보는 없으나 만료시간은 있는상태 
            }
            else
            {
                var enumerator = m_AphroditeTotalQuestList.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.Value != null)
                    {
                        if (aphrodite_complete_count < enumerator.Current.Value.Sequence)
                        {
                            if (aphrodite_complete_index == enumerator.Current.Value.VisibleTerms)
                            {
                                aphrodite_current_Index = enumerator.Current.Value.Index;
                            }

                            var quest = enumerator.Current.Value;
                            quest.IsVisible = true;

                            if (m_ProgressQuestList.ContainsKey(enumerator.Current.Value.Index))
                                quest.TaskList[0].Progress = m_ProgressQuestList[enumerator.Current.Value.Index].TaskList[0].Progress;
                            else
                                quest.ResetProgress();

                            m_AphroditeQuestList.Add(enumerator.Current.Value.Index, quest);
                        }
                    }
                }
                UpdateVisibleTerms();
            }
        }
    }

    /// <summary>
    /// Re-derives the current index from aphrodite_complete_index, then looks the quest up through
    /// the progress list first.
    /// </summary>
    public QuestInfo CurrentAphroditeQuestInfo()
    {
        var enumerator = m_AphroditeQuestList.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (aphrodite_complete_index == enumerator.Current.Value.VisibleTerms)
            {
                aphrodite_current_Index = enumerator.Current.Value.Index;
                break;
            }
        }

        return FindProgressAphroditeQuestInfo(aphrodite_current_Index);
    }

    public bool NeedGetRewardAphroditeQuest
    {
        get
        {
            // Only the first task is checked, and reward is due when its progress equals its goal
            // exactly.
            QuestInfo nQuestInfo = FindProgressAphroditeQuestInfo(aphrodite_current_Index);
            if (null == nQuestInfo)
                return false;

            if (nQuestInfo.TaskList[0].Progress == nQuestInfo.TaskList[0].Goal)
            {
                return true;
            }
            return false;
        }
    }

    public IEnumerator Coroutine_RequestIllustComplete(int i_questIndex)
    {
        // Claims an illust quest. The server receives the player's illust string, and on success
        // gold and gem are synced, the quest moves to the complete list and a reward message is
        // shown.
        QuestInfo questInfo = FindQuestInfo(i_questIndex);
        if (questInfo == null) yield break;

        // 완료한 캐릭터 일러스트 보상을 서버로 보낸다.
        var webFacade = new WebServiceFacade<Quest>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_quest_char_illust_progress_d, i_quest_char_illust_progress_d, Quest>(
        webFacade,
        webFacade.Service.P_QUEST_CHAR_ILLUST_PROGRESS_D,
        webFacade.Service.BeginSP_CALL_RAW,
        webFacade.Service.EndSP_CALL_RAW,
        new i_quest_char_illust_progress_d()
        {
            i_user_no = Player_Info.instance.User_no,
            i_char_illust = Player_Info.instance.IllustString,
            i_quest_index = i_questIndex
        });

        yield return arEncrypt.coroutine;
        var output = (o_quest_char_illust_progress_d)arEncrypt.Value;

        if (output.o_result != 0)
        {
            yield return RootScript.HandleLogicErrorWebService<o_quest_char_illust_progress_d>(output);
            yield break;
        }

        Player_Info.instance.Gold = output.o_cur_money;
        Player_Info.instance.Gem = (uint)output.o_cur_gem;

        IllustQuestCompleteMoveRemove(i_questIndex);
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Reward.GetReward", null);
    }

    public IEnumerator Coroutine_GuildQuestUpdate(Quest_Task.eType i_QuestType)
    {
        // Guild events add 1 to progress.
        int[] progress_info = new int[2];
        progress_info[0] = 1;

        // Runs the day-rollover check first, so completed guild quests from an earlier day are
        // back in the active list before they are credited.
        instance.RefreshDaliyQuestView();

        UpdateGuildQuestProgress(i_QuestType, progress_info);
        yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
    }

    public void CheckSpecialEvent_QuestUpdate()
    {
        int[] progress_info = new int[2];
        // Credits 1 to the daily special-event check task and starts the flush without waiting for
        // it.
        progress_info[0] = 1;
        UpdateDailyQuestProgress(Quest_Task.eType.check_specialEvent, progress_info);  // 미션, 아레나, PVP, 기원(일일, 주간, 월간)확인
        RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
    }

    public void UseStamina_QuestUpdate()
    {
        RootScript.StartRootCoroutine(Coroutine_UseStamina_QuestUpdate());
    }

    IEnumerator Coroutine_UseStamina_QuestUpdate()
    {
        // Progress starts at 0, so level types not handled below end the method without any
        // update.
        int[] progress_info = new int[2];
        progress_info[0] = 0;

        // The useGemStone flag makes one call end without crediting stamina, and clears the flag.
        if (StartLevel_Info.useGemStone == true)
        {
            StartLevel_Info.useGemStone = false;
            yield break;
        }

        // For attribute dungeon and total battle levels, the amount is the UseStamina of the
        // recorded stage.
        if (Level.instance.type == Level.eType.AttributeDungeon)
        {
            Stage_Info recordedStageInfo = WorldMapManager.instance.FindRecordStageInfo((int)StartLevel_Info.recordStageInfo.Index);
            progress_info[0] = (int)recordedStageInfo.UseStamina;
        }
        // 튜토리얼 던전도 2회는 null
        else if (Level.instance.type == Level.eType.Annihilation)
        {
            // Annihilation levels count only after the EndTutorial history exists, using the
            // stamina of the stage StoryManager is on.
            if (GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial"))
            {
                StageManager.Stage stageInfo = WorldMapManager.instance.FindStageInfoClearInfo(StoryManager.instance.StageIndex);
                progress_info[0] = (int)stageInfo.stageInfo.UseStamina;
            }
        }
        else if (Level.instance.type == Level.eType.TotalBattle)
        {
            Stage_Info recordedStageInfo = WorldMapManager.instance.FindRecordStageInfo((int)StartLevel_Info.recordStageInfo.Index);
            progress_info[0] = (int)recordedStageInfo.UseStamina;
        }
        else if (Level.instance.type == Level.eType.NetBossRaid)
        {
            // Raid levels use UseStamina from raid record 1.
            Record_RaidInfo raidInfo = GameDatabase.FindRecord("Table_RaidInfo", 1) as Record_RaidInfo;
            progress_info[0] = (int)raidInfo.UseStamina;
        }
        else
            yield break;

        UpdateDailyQuestProgress(Quest_Task.eType.use_stamina, progress_info);
        yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
    }

    public void GetHero_QuestUpdate()
    {
        RootScript.StartRootCoroutine(Coroutine_GetHero_QuestUpdate());
    }

    IEnumerator Coroutine_GetHero_QuestUpdate()
    {
        // Waits one frame at a time until both hero popups have closed, then credits 1 to the
        // daily and aphrodite get_hero tasks.
        while (true == PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>())
        {
            yield return new WaitForEndOfFrame();
        }

        while (true == PanelRoot.Contains<UIPanel_Rooting_Hero_Popup>())
        {
            yield return new WaitForEndOfFrame();
        }

        int[] progress_info = new int[2];
        progress_info[0] = 1;
        UpdateDailyQuestProgress(Quest_Task.eType.get_hero, progress_info);
        UpdateAphroditeQuestProgress(Quest_Task.eType.get_hero, progress_info);

        yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
    }

    public void GetGold_QuestUpdate(int gold)
    {
        RootScript.StartRootCoroutine(Coroutine_GetGold_QuestUpdate(gold));
    }

    IEnumerator Coroutine_GetGold_QuestUpdate(int gold)
    {
        // Waits until no confirm message panel is open, then adds the gold amount to the daily
        // get_gold task.
        while (true == PanelRoot.Contains<UIPanel_Message_Confirm>())
        {
            yield return new WaitForEndOfFrame();
        }

        int[] progress_info = new int[2];
        progress_info[0] = gold;
        UpdateDailyQuestProgress(Quest_Task.eType.get_gold, progress_info);

        yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
    }

    public void GetItem_InMailBox_QuestUpdate()
    {
        RootScript.StartRootCoroutine(Coroutine_GetItem_InMailBox_QuestUpdate());
    }

    IEnumerator Coroutine_GetItem_InMailBox_QuestUpdate()
    {
        // Waits for both hero popups and the confirm message panel to close, then credits 1 to the
        // daily mailbox task.
        while (true == PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>())
        {
            yield return new WaitForEndOfFrame();
        }

        while (true == PanelRoot.Contains<UIPanel_Rooting_Hero_Popup>())
        {
            yield return new WaitForEndOfFrame();
        }

        while (true == PanelRoot.Contains<UIPanel_Message_Confirm>())
        {
            yield return new WaitForEndOfFrame();
        }

        int[] progress_info = new int[2];
        progress_info[0] = 1;
        UpdateDailyQuestProgress(Quest_Task.eType.get_Item_InMailBox, progress_info);

        yield return RootScript.StartRootCoroutine(Coroutine_FlushQuestCreateAndUpdate());
    }

    public void GuildTry_QuestUpdate()
    {
        // Only GuildTower and GiantBoss levels credit a guild task; any other level type does
        // nothing.
        if (Level.instance.type == Level.eType.GuildTower)
            RootScript.StartRootCoroutine(Coroutine_GuildQuestUpdate(Quest_Task.eType.guild_tower));

        else if (Level.instance.type == Level.eType.GiantBoss)
            RootScript.StartRootCoroutine(Coroutine_GuildQuestUpdate(Quest_Task.eType.guild_boss_try));
    }

    public void Get_Soul_Stone()
    {
        // Credits 1 to the aphrodite soul stone task. That is skipped while the aphrodite coin is
        // zero or less, and the flush is started without waiting for it.
        int[] progress_info = new int[2];
        progress_info[0] = 1;
        UpdateAphroditeQuestProgress(Quest_Task.eType.get_soulStone, progress_info);
        RootScript.StartRootCoroutine(instance.Coroutine_FlushQuestCreateAndUpdate());
    }
}


// EOF
