/*
 * A clan debug panel. Each button reads one input field and forwards its value to
 * GuildManager.instance, and ShowApplications writes a given applicant text into a label.
 */
using UnityEngine;
using GameMessage.Private;
using DefaultTable;
using GameDataInfo;

[UIPanelPrefab("Prefabs/UI/Clan/Panel_GuildTest", "Anchor_Center")]
public class UIPanel_GuildTest : MonoBehaviour
{
    [SerializeField] UIInput guildCreate;

    [SerializeField] UIInput guildApply;
    [SerializeField] UILabel guildApplyList;

    [SerializeField] UIInput guildApplyAccept;
    [SerializeField] UIInput guildApplyReject;

    [SerializeField] UIInput guildKick;

    void Awake()
    {
        PanelRoot.Register(this);
    }

    void OnDestroy()
    {
        this.guildCreate = null;

        this.guildApply = null;
        this.guildApplyList = null;

        this.guildApplyAccept = null;
        this.guildApplyReject = null;

        this.guildKick = null;
    }
    //------------------------------------------

    // Create Clan ---------------------
    public void OnClick_Button_Create()
    {
        if (null == this.guildCreate) return;

        // The name text is passed on as typed, with no parsing or check here.
        string text = this.guildCreate.text;
        GuildManager.instance.CreateGuild(text);
    }
    //------------------------------------------
    

    // Apply Clan -----------------------
    public void OnClick_Button_Apply()
    {
        if (null == this.guildApply) return;

        int value = 0;
        // A field that isn't a valid int returns without any call or message; for example, "12a"
        // is ignored, while "12" applies to 12.
        if (false == int.TryParse(this.guildApply.text, out value)) return;

        GuildManager.instance.ApplyGuild( value );
    }
    //-------------------------------------------
    


    // ApplicationList --------------------------
    public void OnClick_Button_ApplicationList()
    {
        GuildManager.instance.ShowApplications();
    }
    //--------------------------------------------



    // ApplicationAccept -----------------------
    public void OnClick_Button_ApplicationAccept()
    {
        if (null == this.guildApplyAccept) return;

        long value = 0;
        // Accept, reject and kick parse a long instead of an int, and likewise return silently on
        // bad input.
        if (false == long.TryParse(this.guildApplyAccept.text, out value)) return;

        Debug.Log("Clan Accept TargetNo : " + value);
        GuildManager.instance.AcceptApplication(value);
    }
    //--------------------------------------------



    // ApplicationReject -------------------------
    public void OnClick_Button_ApplicationReject()
    {
        if (null == this.guildApplyReject) return;

        long value = 0;
        if (false == long.TryParse(this.guildApplyReject.text, out value)) return;

        GuildManager.instance.RejectApplication(value);

    }
    //---------------------------------------------

    

    // ClannerKick --------------------------
    public void OnClick_Button_ClannerKick()
    {
        if (null == this.guildKick) return;

        long value = 0;
        if (false == long.TryParse(this.guildKick.text, out value)) return;

        GuildManager.instance.KickClanner(value);
    }
    //-------------------------------------------
    

    public void OnClick_Button_ClanLogin()
    {
        GuildManager.instance.ClannerLogin();
    }
    
    
    public void ShowApplications(string Applicants)
    {
        // Without a label, the applicant text goes to the warning log instead.
        if( null == this.guildApplyList )
        {
            Debug.LogWarning("GuildAppliacationList : " + Applicants);
            return;
        }

        this.guildApplyList.text = Applicants;
    }

}
