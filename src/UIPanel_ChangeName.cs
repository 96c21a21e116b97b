/*
 * Drives a popup that lets the player pick a new guild name or nickname in two steps: a duplicate
 * check, then the change itself. Start runs the setup for the current mode. Update keeps at most
 * one of the two buttons enabled by comparing the input with m_UseableName, the last text the
 * server accepted. The check coroutines first validate the text locally and then ask the server;
 * only a zero result stores the text in m_UseableName. The change button opens a yes/no prompt
 * whose callback runs the guild or nickname change. Mode, and MailIndex for nicknames, should be
 * set before Start, because Start reads the mode only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GameKernel;

[UIPanelPrefab("Prefabs/UI/Panel_ChangeName", "Anchor_Center")]
public class UIPanel_ChangeName : MonoBehaviour
{
    /// <summary>
    /// Chooses which setup, validation rules and server calls the panel uses; Start and both click
    /// handlers switch on it.
    /// </summary>
    public enum eMode
    {
        GUILD_NAME,
        NICK_NAME

    }

    /// <summary>
    /// Signature of the hook run near the end of the nickname change sequence.
    /// </summary>
    public delegate void on_Callback();

    /// <summary>
    /// Set through OnGetItemInMailBoxCallback, invoked in Coroutine_ChangeName_NickName whether or
    /// not the change succeeded, and cleared in OnDestroy.
    /// </summary>
    private on_Callback _onGetInMailBoxCallBack = null;

    #region Member Variable
    /// <summary>
    /// Passed as the first argument of the mailbox nickname update call; if no caller sets
    /// MailIndex, the default 0 is sent.
    /// </summary>
    private long mailIndex = 0;
    public long MailIndex
    {
        get { return mailIndex; }
        set { mailIndex = value; }
    }
    /// <summary>
    /// Text the server approved in the last successful duplicate check; empty until a check passes,
    /// and reset in Start. Both change paths submit this value rather than the live input.
    /// </summary>
    private string m_UseableName = string.Empty;
    [SerializeField]
    private UILabel m_Label_Title;
    [SerializeField]
    private UILabel m_Label_ChangeName;
    [SerializeField]
    private UIInput m_Input_ChangeName;
    [SerializeField]
    private UILabel m_Label_Desc1;
    [SerializeField]
    private UISprite m_Sprite_Icon;
    [SerializeField]
    private UILabel m_Label_Price;
    [SerializeField]
    private UIButton m_Button_Duplicate;
    [SerializeField]
    private UIButton m_Button_ChangeName;

    /// <summary>
    /// Guild mode is the default when no caller assigns Mode before Start.
    /// </summary>
    private eMode m_Mode = eMode.GUILD_NAME;
    public eMode Mode { get { return m_Mode; } set { m_Mode = value; } }
    #endregion Member Variable

    #region Unity Event
    // Use this for initialization
    void Awake()
    {
        // Registers the panel so PanelRoot.Show, Hide and Get can reach it, and pushes
        // OnClick_Close onto UndoRoot for this panel.
        PanelRoot.Register<UIPanel_ChangeName>(this);
        UndoRoot.StackCommand(this, OnClick_Close);
    }

    void Start()
    {
        // Only the setup differs per mode here; validation and server calls are chosen again at
        // click time from m_Mode.
        switch (m_Mode)
        {
            case eMode.GUILD_NAME :
                OnInitGuild();
                break;
            case eMode.NICK_NAME:
                OnInitNickName();
                break;
        }
        // Cleared after setup so the change button stays disabled until a check passes in this
        // panel.
        m_UseableName = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        // With an empty input, both buttons stay disabled.
        if (string.IsNullOrEmpty(m_Input_ChangeName.text))
        {
            m_Button_Duplicate.isEnabled = false;
            m_Button_ChangeName.isEnabled = false;
        }
        else
        {
            // For non-empty input the two buttons are always opposite. For example, after "Hero1"
            // passes a check, typing "Hero12" enables the duplicate button and disables the change
            // button until the new text passes.
            m_Button_Duplicate.isEnabled = !m_UseableName.Equals(m_Input_ChangeName.text);
            m_Button_ChangeName.isEnabled = m_UseableName.Equals(m_Input_ChangeName.text);
        }
    }

    void OnDestroy()
    {
        _onGetInMailBoxCallBack = null;
        m_Label_Title = null;
        m_Label_ChangeName = null;
        m_Input_ChangeName = null;
        m_Label_Desc1 = null;
        m_Sprite_Icon = null;
        m_Label_Price = null;
        m_Button_Duplicate = null;
        m_Button_ChangeName = null;
    }
    #endregion Unity Event

    #region System Event
    void OnClick_Close()
    {
        // UITouchBlocker.TryLock gates each click handler in this panel; when it returns false,
        // the click is ignored.
        if (UITouchBlocker.TryLock())
            PanelRoot.Hide<UIPanel_ChangeName>();
    }

	/// <summary>
	/// 중복확인 버튼 클릭처리
	/// </summary>
    void OnClick_Duplicate()
    {
        if (UITouchBlocker.TryLock())
        {
            switch (m_Mode)
            {
                case eMode.GUILD_NAME:
                    // Guild name checks go ahead only when GuildManager reports the player as a
                    // guild admin.
                    if (!GuildManager.instance.IsGuildAdmin()) 
                    {
                        return;
                    }
                    // Started through RootScript rather than this MonoBehaviour's own
                    // StartCoroutine.
                    RootScript.StartRootCoroutine(Coroutine_DuplicateCheck_GuildName());
                    break;
                case eMode.NICK_NAME:
                    RootScript.StartRootCoroutine(Coroutine_DuplicateCheck_NickName());
                    break;
            }
        }
    }

	/// <summary>
	/// 변경버튼 클릭처리
	/// </summary>
    void OnClick_ChangeName()
    {
        if (UITouchBlocker.TryLock())
        {
            switch (m_Mode)
            {
                case eMode.GUILD_NAME:
                    if (!GuildManager.instance.IsGuildAdmin()) 
                    {
                        return;
                    }
                    // ChangeName_Guild does not test m_UseableName itself; it relies on Update
                    // enabling this button only when the input equals an approved name.
                    ChangeName_Guild();
                    break;
                case eMode.NICK_NAME:
                    ChangeName_NickName();
                    break;
            }
        }
        

    }

    /// <summary>
    /// Stores the callback; calling it with no argument clears any earlier one.
    /// </summary>
    public void OnGetItemInMailBoxCallback(on_Callback onGetInMailBoxCallBack = null)
    {
        _onGetInMailBoxCallBack = onGetInMailBoxCallBack;
    }
    #endregion System Event

    #region Guild Fuction
    /// <summary>
    /// 길드 명 변경 처리
    /// </summary>
    void OnInitGuild()
    {
        // Reads record 0 of the guild shop table. Its first item's ArrangeGuildPoint is shown here
        // as the price, and OnCallback_GuildNameChange charges it.
        Record_GuildShopInfo guildShopRecord = (Record_GuildShopInfo)GameDatabase.FindRecord("Table_Guild_Shop_Info", 0);
        if (guildShopRecord.GuildShopItemList.Length <= 0)
        {
            Debug.Log("Invalid Guild Shop Item tab Index : " + 0);
        }
        m_Label_Title.text = LocaleString.Find("Lobby.Guild.ChangeName.Ticket");
        m_Label_ChangeName.text = string.Empty;
        m_Input_ChangeName.text = string.Empty;
        // Same 9-character limit that the guild check coroutine enforces again.
        m_Input_ChangeName.maxChars = 9;
        m_Label_Desc1.text = LocaleString.Find("Lobby.Guild.ChangeName.DuplicateCheckMsg");
        m_Sprite_Icon.spriteName = "guild_point";
        // The "#,0" format gives thousands separators and no decimals; for example, 12000 shows as
        // "12,000" under a culture that uses commas.
        m_Label_Price.text = string.Format("{0:#,0}", guildShopRecord.GuildShopItemList[0].ArrangeGuildPoint.Value);
    }

	/// <summary>
	/// 길드 명 중복 체크 코루틴
	/// </summary>
	/// <returns></returns>
    IEnumerator Coroutine_DuplicateCheck_GuildName()
    {
        // The locker is disposed when the using block ends, including on every yield break. So it
        // is released on each exit path of the check.
        using (new UISyncLoadingLocker())
        {
            if ( string.IsNullOrEmpty(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage("테스트1");
                yield break;
            }

            if (string.IsNullOrEmpty(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"));
                yield break;
            }

            // Checks the 9-character limit again; input that fails is cleared.
            if (m_Input_ChangeName.text.Length > 9)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // Any space rejects the name and clears the input.
            int index = m_Input_ChangeName.text.IndexOf(" ");
            if (index != -1)
            {
                string msgText = LocaleString.Find("System.Patch.InputNicNameEmptySpace");
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // A pipe character is rejected with the guild slang message.
            index = m_Input_ChangeName.text.IndexOf("|");
            if (index != -1)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // Each character of the localized string System.Patch.InputNicNameCompare counts as a
            // forbidden character; the first one found in the input rejects it.
            string compareString = LocaleString.Find("System.Patch.InputNicNameCompare");
            foreach (char compare in compareString)
            {
                index = m_Input_ChangeName.text.IndexOf(compare);
                if (index != -1)
                {
                    string msgText = LocaleString.Find("System.Patch.InputNicNameNot");
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                    m_Input_ChangeName.text = string.Empty;
                    yield break;
                }
            }

            // SlangFilter is the last local check before the request goes to the server.
            if (SlangFilter.instance.IsFiltered(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }


            // Asks the clan web service whether the name may be used. The request carries the
            // player's user number and the raw input, and CryptoFacade sends it after its header
            // is set on the service.
            var webFacade = new WebServiceFacade<Clan>();
            webFacade.Service.EShdValue = CryptoFacade._header;
            var arEncrypt = CryptoFacade.EncryptCallServiceEx
                <o_clan_name_check, i_clan_name_check, Clan>
                (webFacade, webFacade.Service.P_CLAN_NAME_CHECK,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_clan_name_check()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_clan_name = m_Input_ChangeName.text,
                });
            // Waits for the call to finish; only then is arEncrypt.Value read.
            yield return arEncrypt.coroutine;
            var output = arEncrypt.Value;

            // A zero result means the name is accepted. Two codes show the slang and duplication
            // messages and keep the input. Any other code goes to
            // RootScript.HandleLogicErrorWebService.
            if (output.o_result != 0)
            {
                switch (output.o_result)
                {
                    case 109040001:
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
                        yield break;
                    case 250220002:
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameDuplication"));
                        yield break;
                    default:
                        yield return RootScript.HandleLogicErrorWebService(output);
                        yield break;
                }
            }
            // Reached only on success; from now on, Update enables the change button while the
            // input still equals this text.
            m_UseableName = m_Input_ChangeName.text;   
        }
    }

    void ChangeName_Guild()
    {
        // The approved name is passed as the format argument of the localized confirmation text.
        string message = string.Format(LocaleString.Find("Lobby.Guild.ChangeName.Msg1"), m_UseableName);
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(message, OnCallback_GuildNameChange);
    }

    void OnCallback_GuildNameChange()
    {
        // The admin check is repeated because this runs later, from the yes/no panel's callback.
        if (!GuildManager.instance.IsGuildAdmin())
            return;
        // Re-reads the same shop record used for the shown price and returns early if it has no
        // items.
        Record_GuildShopInfo guildShopRecord = (Record_GuildShopInfo)GameDatabase.FindRecord("Table_Guild_Shop_Info", 0);
        if (guildShopRecord.GuildShopItemList.Length <= 0)
        {
            Debug.Log("Invalid Guild Shop Item tab Index : " + 0);
            return;
        }
        // GuildManager carries out the rename with m_UseableName; the cost passed is the first
        // item's ArrangeGuildPoint cast to uint. This panel is not hidden here.
        RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_GuildNameChange(m_UseableName, (uint)guildShopRecord.GuildShopItemList[0].ArrangeGuildPoint.Value));
    }
    #endregion Guild Fuction

    #region NickName Function
    /// <summary>
    /// 닉네임 변경처리
    /// </summary>
    void OnInitNickName()
    {
        // Nickname mode hides the icon and price and keeps the same 9-character input limit.
        m_Label_Title.text = LocaleString.Find("Shop.NickNameChange");
        m_Sprite_Icon.enabled = false;
        m_Label_Price.enabled = false;
        m_Input_ChangeName.maxChars = 9;
        m_Label_Desc1.text = string.Format("닉네임을 정확히 입력 후 중복 확인버튼을 눌러 주세요.");
    }

	/// <summary>
	/// 닉네임 중복체크 코루틴
	/// </summary>
	/// <returns></returns>
	IEnumerator Coroutine_DuplicateCheck_NickName()
    {
        // Same disposal rule as the guild check: the locker is released on every exit from this
        // block.
        using (new UISyncLoadingLocker())
        {
            if (string.IsNullOrEmpty(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicName"));
                yield break;
            }


            if (string.IsNullOrEmpty(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicName"));
                yield break;
            }

            // Input over 9 characters is rejected with the nickname length message and cleared.
            if (m_Input_ChangeName.text.Length > 9)
            {
                string msgText = LocaleString.Find("Lobby.NameChange.LengthWanning");
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            int index = m_Input_ChangeName.text.IndexOf(" ");
            if (index != -1)
            {
                string msgText = LocaleString.Find("System.Patch.InputNicNameEmptySpace");
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // The nickname path rejects pipe characters with the general slang message key.
            index = m_Input_ChangeName.text.IndexOf("|");
            if (index != -1)
            {
                string msgText = LocaleString.Find("System.Patch.Slang");
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }
            // Square brackets are rejected only in nickname mode; the guild check does not test
            // for them.
            index = m_Input_ChangeName.text.IndexOf("[");
            if (index != -1)
            {
                string msgText = LocaleString.Find("System.Patch.Slang");
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }
            index = m_Input_ChangeName.text.IndexOf("]");
            if (index != -1)
            {
                string msgText = LocaleString.Find("System.Patch.Slang");
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // Uses the same forbidden-character rule as the guild check, driven by the same
            // localized string.
            string compareString = LocaleString.Find("System.Patch.InputNicNameCompare");
            foreach (char compare in compareString)
            {
                index = m_Input_ChangeName.text.IndexOf(compare);
                if (index != -1)
                {
                    string msgText = LocaleString.Find("System.Patch.InputNicNameNot");
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                    m_Input_ChangeName.text = string.Empty;
                    yield break;
                }
            }
            // Text the slang filter catches is cleared before any request is sent.
            if (SlangFilter.instance.IsFiltered(m_Input_ChangeName.text))
            {
                string slangText = LocaleString.Find("System.Patch.Slang");
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(slangText);
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }
            // Uses the Game service and its RAW_GAME begin/end pair, while the guild check uses
            // the Clan service.
            var webFacade = new WebServiceFacade<Game>();
            webFacade.Service.EShdValue = CryptoFacade._header;
            var arEncrypt = CryptoFacade.EncryptCallServiceEx
                <o_nick_name_check, i_nick_name_check, Game>
                (webFacade, webFacade.Service.P_NICK_NAME_CHECK,
                webFacade.Service.BeginSP_CALL_RAW_GAME,
                webFacade.Service.EndSP_CALL_RAW_GAME,
                new i_nick_name_check()
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_nick_name = m_Input_ChangeName.text
                });
            yield return arEncrypt.coroutine;
            var output = arEncrypt.Value;

            // Unlike the guild path, both known error codes also clear the input. One shows the
            // own-name message and the other the duplication message.
            if (output.o_result != 0)
            {
                switch (output.o_result)
                {
                    case 221530002:
                        {
                            string duplicateMsg = LocaleString.Find("Lobby.NameChange.NameDuplicateMyName");
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(duplicateMsg);
                            m_Input_ChangeName.text = string.Empty;
                            yield break;
                        }
                    case 221530003:
                        {
                            string msgText = LocaleString.Find("Lobby.NameChange.NameDuplication");
                            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msgText);
                            m_Input_ChangeName.text = string.Empty;
                            yield break;
                        }
                    default:
                        yield return RootScript.HandleLogicErrorWebService(output);
                        yield break;
                }
            }

            // Stored only when the server returns zero, which lets Update enable the change
            // button.
            m_UseableName = m_Input_ChangeName.text;
        }
    }
    void ChangeName_NickName()
    {
        // The confirmation text here has no name inserted into it.
        string message = LocaleString.Find("Lobby.NameChange.msg1");
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(message, ChangeName_OK);
    }

    /// <summary>
    /// Runs the change coroutine on this MonoBehaviour, so Unity stops it if this panel's
    /// GameObject is deactivated or destroyed.
    /// </summary>
    public void ChangeName_OK()
    {
        StartCoroutine(Coroutine_ChangeName_NickName());
    }

    IEnumerator Coroutine_ChangeName_NickName()
    {
        // Touch input is turned off for the whole sequence. It is turned back on only after the
        // callback and the 0.2 second wait.
        Player_Info.instance.useTouch( false );

        // Waits for MailManager's mailbox nickname update with MailIndex and the approved name;
        // the outcome is then read from namechangeok.
        yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_P_MAILBOX_UPDATE_NICKNAME_D(mailIndex, m_UseableName));
        // On success, shows the done message and updates the community nickname. The clan member
        // nickname is updated only when the player is found among the guild's users.
        if (MailManager.instance.namechangeok)
        {
            string msg = LocaleString.Find("Lobby.NameChange.ChangeOK");
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);

            // all community user nickname change
            yield return StartCoroutine(CommunityManager.instance.Coroutine_P_USER_UPDATE_NICKNAME());

            // all clan member nickname change
            if (GuildManager.instance.FindGuildUser(Player_Info.instance.User_no) != null)
            {
                yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLANNER_NICKNAME_U());
            }
        }


        // Runs on both success and failure, before touch is turned back on.
        if (_onGetInMailBoxCallBack != null)
        {
            _onGetInMailBoxCallBack();
        }


        yield return new WaitForSeconds(0.2f);

        Player_Info.instance.useTouch(true);
        // Hides this panel after the short wait at the end of the sequence.
        PanelRoot.Hide(this);
    }
    #endregion NickName Function
}
