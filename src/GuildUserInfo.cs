/*
 * Describes one guild member or applicant and builds a displayable hero for them. Two setters
 * create the hero, and whichever runs last wins. CharIndex builds it from a character index.
 * Public_Data parses a JSON string into a hero with runes, stamp data and equipment decoded from a
 * Base64 binary block. Both fall back to a hero built from a fixed index. The other members format
 * the join, login and attendance dates with localized month and day suffixes, and test attendance
 * and inactivity against the local clock.
 */
using System;
using System.Text;
using UnityEngine;
using LitJson;
using System.IO;
using GameKernel;
// 길드 가입자 명단.
public class GuildUserinfo
{
    public long        user_no;                        // 유저 번호
    public int         clanner_grade;                  // 0:클랜원, 1:길드마스터, 2:길드부마스터
    public DateTime    ipt_time = DateTime.Now;        // 가입일자.
    public DateTime    last_login_time = DateTime.Now;// 마지막 접속일자.
    public string      nick_name = string.Empty;       // 유저닉네임.
    public short       user_level = 1;                 // 유저 레벨
    public int         char_index = 0;                 // 유저가 설정한 캐릭터 인덱스
    public DateTime    attend_date = DateTime.Now;     // 출근일시
    public DateTime    prev_attend_date = DateTime.Now;// 이전출근일시
    public string      message = string.Empty;         // 생활의 한마디
    public DateTime    last_message_time = DateTime.MinValue; // 생활의 한마디 작성 일시
    public UInt64      score = 0;                      // 길드 점수
    public byte        veto = 0;                       // 가입심사 Veto (i : 거부)
    public uint        loyalty = 0;                    // loyalty
    /// <summary>
    /// Written only through Public_Data, which has no getter.
    /// </summary>
    private string     public_data = string.Empty;     // HERO Data
    public GuildGiantBossClannerInfo guildGiantBossClannerInfo = new GuildGiantBossClannerInfo();
    public int         guildbattle_play_count = 0;     // 길드전 포함된 횟수
    public int         guildBattleTotalCount = 0;      // 길드전 총 출전 횟수
    public int         siegeBattleTotalCount = 0;      // 난전 총 출전 횟수
    public int         privateScore = 0;               // 개인 활약 점수(이달)
    public bool        ApplicationUser = false;                     // 가입신청자.
    public bool        IsAdmin = false;                             // 길드 운영자.
    /// <summary>
    /// Stays null until CharIndex or Public_Data assigns it, and Clear does not reset it.
    /// </summary>
    public HeroInfo Hero = null;
    public bool IsGuildMaster
    {
        get
        {
            return clanner_grade == 1;
        }
    }
    public bool IsGuildSubMaster
    {
        get
        {
            return clanner_grade == 2;
        }
    }
    /// <summary>
    /// True for grade 1 or 2 only, so grade 0 and any other value give false.
    /// </summary>
    public bool IsGuildAdmin
    {
        get
        {
            return clanner_grade == 1 || clanner_grade == 2;
        }
    }
    /// <summary>
    /// Date fields go back to the current local time, except last_message_time, which goes back to
    /// MinValue.
    /// </summary>
    public void Clear()
    {
        user_no         = 0;
        clanner_grade		= 0;
        ipt_time			= DateTime.Now;
        last_login_time		= DateTime.Now;
        nick_name			= string.Empty;
        user_level			= 1;
        char_index			= 0;
        attend_date			= DateTime.Now;
        prev_attend_date	= DateTime.Now;
        message				= string.Empty;
        last_message_time	= DateTime.MinValue;
        score				= 0;
        veto				= 0;
        loyalty             = 0;
        public_data			= string.Empty;
        ApplicationUser		= false;
        IsAdmin				= false;
        guildGiantBossClannerInfo.Clear();
        guildbattle_play_count = 0;
        guildBattleTotalCount = 0;
        siegeBattleTotalCount = 0;
        privateScore = 0;
    }

    public int CharIndex
    {
        set
        {
            char_index = value;
            // If no hero exists for the index, a hero from a fixed fallback index is created
            // instead.
            Hero = Player_Info.instance.CreateHero_ByIndex(char_index, 0);
			if(Hero == null)
			{
                Hero = Player_Info.instance.CreateHero_ByIndex(4020041, 1);
			}
        }
    }

    public string Public_Data
    {
        set
        {
            public_data = value;
            // Null or empty input is stored as empty and logged, and Hero is left unchanged.
            if (string.IsNullOrEmpty(public_data))
            {
                public_data = string.Empty;
                DebugEditor.Log("Guild User public_data Null !!!!!!!   " + user_no);// 테스트용
            }
            else
            {
                try
                {
                    Hero = new HeroInfo();

                    // The JSON maps onto single-letter fields. b through e feed hero creation, f
                    // through q are rune indices, r is stamp data and s is Base64 equipment.
                    GuildManager.clanner_pub_data ClannerData = LitJson.JsonMapper.ToObject<GuildManager.clanner_pub_data>(public_data);

                    // Each field goes through Convert.ToInt32, so a non-numeric value throws into
                    // the catch below; d and e are then narrowed to bytes.
                    Hero = Player_Info.instance.CreateHero_ByIndex(System.Convert.ToInt32(ClannerData.b), System.Convert.ToInt32(ClannerData.c), 0, 0, 0, (byte)System.Convert.ToInt32(ClannerData.d), (byte)System.Convert.ToInt32(ClannerData.e));
                    // A null result does not throw, so Hero stays null and runes, stamp data,
                    // equipment and CreateFormula are all skipped.
                    if (Hero != null)
                    {
                        // 룬셋팅
                        Int64[] RuneIndexInfo =
                        {
                                System.Convert.ToInt32(ClannerData.f),
                                System.Convert.ToInt32(ClannerData.g),
                                System.Convert.ToInt32(ClannerData.h),
                                System.Convert.ToInt32(ClannerData.i),
                                System.Convert.ToInt32(ClannerData.j),
                                System.Convert.ToInt32(ClannerData.k),
                                System.Convert.ToInt32(ClannerData.l),
                                System.Convert.ToInt32(ClannerData.m),
                                System.Convert.ToInt32(ClannerData.n),
                                System.Convert.ToInt32(ClannerData.o),
                                System.Convert.ToInt32(ClannerData.p),
                                System.Convert.ToInt32(ClannerData.q)
                            };
                        // A rune's slot is its position in the array. With f zero and g nonzero,
                        // only slot 1 gets a rune, and runes that fail to create are skipped as
                        // well.
                        for (int i = 0; i < RuneIndexInfo.Length; i++)
                        {
                            if (RuneIndexInfo[i] == 0) continue;
                            RuneInfo rInfo = Player_Info.instance.CreateRune((int)RuneIndexInfo[i], 1);
                            if (rInfo != null)
                            {
                                Hero.InsertRuneInfo(i, rInfo);
                            }
                        }
						RuneIndexInfo = null;

                        // 골드장비
                        if (!string.IsNullOrEmpty(ClannerData.r))
                        {
                            Hero.SetEssenceStempInfo(ClannerData.r, false);
                        }

                        // 장비
                        if (!string.IsNullOrEmpty(ClannerData.s))
                        {
                            // Invalid Base64 throws FormatException, which the catch below
                            // handles.
                            byte[] byEquipItemInfo = System.Convert.FromBase64String(ClannerData.s);
                            if (byEquipItemInfo != null && byEquipItemInfo.Length > 0)
                            {
                                MemoryStream ms = new MemoryStream(byEquipItemInfo);
                                ms.Seek(0, SeekOrigin.Begin);
                                System.IO.BinaryReader br = new System.IO.BinaryReader(ms);

                                // BinaryReader reads little-endian. The block is an int32 item
                                // count, then for each item a signed byte slot, an int32 item
                                // index, a byte enchant level, an int32 effect count, and that
                                // many pairs of a byte value name and an int32 value. A count of
                                // zero or less reads nothing, and data shorter than declared
                                // throws EndOfStreamException into the catch.
                                int iCount = br.ReadInt32();
                                if (iCount > 0)
                                {
                                    CreateEquipItemDesc itemDesc = new CreateEquipItemDesc();
                                    for (int i = 0; i < iCount; ++i)
                                    {
                                        // The descriptor is shared across items, so Clear must run
                                        // first or effects from earlier items would pile up.
                                        // item_no, enchant_point and item_isLock keep their
                                        // cleared defaults.
                                        itemDesc.Clear();
                                        sbyte sByte = (sbyte)br.ReadByte();
                                        itemDesc.item_index = br.ReadInt32();
                                        itemDesc.item_enchant_lv = (int)br.ReadByte();

                                        int effect_count = br.ReadInt32();

                                        EquipItemEffectInfo qInfo = null;
                                        int _temp;
                                        byte _eValue;
                                        for (_temp = 0; _temp < effect_count; _temp++)
                                        {
                                            qInfo = new EquipItemEffectInfo();
                                            _eValue = br.ReadByte();
                                            qInfo.ValueName = (Formula.eValue)_eValue;
                                            // Effect values arrive as whole numbers and are
                                            // widened to float, so 12 becomes 12.0.
                                            qInfo.value = (float)br.ReadInt32();

                                            itemDesc.itemEffectValues.Add(qInfo);
                                        }

                                        EquipItemInfo itemInfo = Player_Info.instance.CreateEquipItem(itemDesc);
                                        if (itemInfo != null)
                                        {
                                            // An item the factory cannot create is skipped, but
                                            // its bytes are already consumed, so later items still
                                            // line up.
                                            Hero.InsertEquipItemInfo(sByte, itemInfo);
                                        }
                                    }
                                }

                                ms.Close();
                            }
                            byEquipItemInfo = null;
                        }

                        // Runs after runes, stamp data and equipment are inserted, so it sees all
                        // of them.
                        Hero.CreateFormula();

                    }
                }
                catch (System.Exception e)
                {
                    UnityEngine.Debug.LogError(string.Format("{0} {1} {2} {3}", "Guild User public_data Parse Error : ", e.Message, user_no, public_data));
                    // Any parse failure throws away the partly built hero and substitutes the same
                    // fallback hero that CharIndex uses.
                    Hero = Player_Info.instance.CreateHero_ByIndex(4020041, 1);
                }
            }
        }
    }

    public string Login_Date
    {
        get
        {
            // Appends the month, the localized month text, a space, the day and the localized day
            // text, so a login on March 7 gives 3, the month text, a space, 7 and the day text.
            StringBuilder current_login_date = new StringBuilder();
            if (last_login_time.Month != 0)
            {
                current_login_date.Append(last_login_time.Month.ToString());
                current_login_date.Append(LocaleString.Find("Common.Month"));
                current_login_date.Append(" ");
            }
            if (last_login_time.Day != 0)
            {
                current_login_date.Append(last_login_time.Day.ToString());
                current_login_date.Append(LocaleString.Find("Common.Day"));
            }
            return current_login_date.ToString();
        }
    }

    public string Application_Date
    {
        get
        {
            // Same format as Login_Date, using the join time.
            StringBuilder current_login_date = new StringBuilder();
            if (ipt_time.Month != 0)
            {
                current_login_date.Append(ipt_time.Month.ToString());
                current_login_date.Append(LocaleString.Find("Common.Month"));
                current_login_date.Append(" ");
            }
            if (ipt_time.Day != 0)
            {
                current_login_date.Append(ipt_time.Day.ToString());
                current_login_date.Append(LocaleString.Find("Common.Day"));
            }
            return current_login_date.ToString();
        }
    }

    public string Attend_Date
    {
        get
        {
            // Same format as Login_Date, using the attendance time.
            StringBuilder current_login_date = new StringBuilder();
            if (attend_date.Month != 0)
            {
                current_login_date.Append(attend_date.Month.ToString());
                current_login_date.Append(LocaleString.Find("Common.Month"));
                current_login_date.Append(" ");
            }
            if (attend_date.Day != 0)
            {
                current_login_date.Append(attend_date.Day.ToString());
                current_login_date.Append(LocaleString.Find("Common.Day"));
            }
            return current_login_date.ToString();
        }
    }

    // 오늘 출근 했서?
    public bool IsAttend_Today()
    {
        // Compares calendar dates only, so any time today counts, and an attendance just before
        // midnight no longer counts after it.
        if (attend_date.Date == DateTime.Now.Date)
        {
            return true;
        }

        return false;
    }

    // 잠수 상태 확인.
    public bool IsDormancy(int dormancy_days)
    {
        // Dormant once dormancy_days full days have passed since attendance, including the exact
        // moment. For example, attending at 10:00 with 7 gives true from 10:00 seven days later. A
        // value of 0 makes the member dormant at once.
        DateTime dormancydate = attend_date.AddDays(dormancy_days);

        if (dormancydate <= DateTime.Now)
        {
            return true;
        }

        return false;
    }
}
