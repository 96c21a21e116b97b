/*
 * Shows one guild battle history, comparing the player's guild with the enemy guild. The player's
 * mark and name come from GuildManager, and the points, participation and member counts for both
 * sides come from m_History. Assigning History redraws the panel at once. Awake registers the
 * panel and pushes it on the undo stack, and the close button hides it under a touch lock.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/GuildBattle/Panel_GuildBattleDetailRecord", "Anchor_Center")]
public class UIPanel_GuildBattleDetailRecord : MonoBehaviour
{
	[SerializeField] private UITextureFromAssetBundle m_Texture_GuildMark       = null;
	[SerializeField] private UITextureFromAssetBundle m_Texture_GuildMarkBack   = null;
	[SerializeField] private UILabel m_Label_GuildName                          = null;
    [SerializeField] private UILabel m_Label_WinCount                           = null;
	[SerializeField] private UILabel m_Label_ParticipationCount                 = null;
	[SerializeField] private UILabel m_Label_MemberCount                        = null;

	[SerializeField] private UITextureFromAssetBundle m_Texture_EnemyGuildMark      = null;
	[SerializeField] private UITextureFromAssetBundle m_Texture_EnemyGuildMarkBack  = null;
	[SerializeField] private UILabel m_Label_EnemyGuildName                         = null;
    [SerializeField] private UILabel m_Label_EnemyWinCount                          = null;
	[SerializeField] private UILabel m_Label_EnemyParticipationCount                = null;
	[SerializeField] private UILabel m_Label_EnemyMemberCount                       = null;

    private GuildBattleHistory m_History                                            = null;
    /// <summary>
    /// Set-only. Each assignment redraws the labels, and assigning null leaves them as they were.
    /// </summary>
    public GuildBattleHistory History
    {
        set
        {
            m_History   = value;
            UpdateInfo();
        }
    }

	private void OnDestroy()
	{
		m_Texture_GuildMark                         = null;
		m_Texture_GuildMarkBack                     = null;
		m_Label_GuildName                           = null;
		m_Label_WinCount                            = null;
		m_Label_ParticipationCount                  = null;
		m_Label_MemberCount                         = null;
	
		m_Texture_EnemyGuildMark                    = null;
		m_Texture_EnemyGuildMarkBack                = null;
		m_Label_EnemyGuildName	                    = null;
		m_Label_EnemyWinCount                       = null;
		m_Label_EnemyParticipationCount             = null;
		m_Label_EnemyMemberCount                    = null;

        m_History	                                = null;
	}
	
	public void UpdateInfo()
    {
        // Guards the public UpdateInfo when it is called before History has been set.
        if ( m_History == null )
        {
            return;
        }

        // The sprite names are the mark icon indexes turned into text.
        m_Texture_GuildMark.spriteName              = GuildManager.instance.MyGuildInfo.mark_icon_index.ToString();
        m_Texture_GuildMarkBack.spriteName          = GuildManager.instance.MyGuildInfo.markBack_icon_index.ToString();
        m_Label_GuildName.text                      = GuildManager.instance.MyGuildInfo.guild_name;
        // Despite the label name, this shows points: 4 wins and 2 losses give 4 × WIN_POINT + 2 ×
        // LOSE_POINT.
        m_Label_WinCount.text                       = (m_History.win_count * GuildBattleInfo.WIN_POINT + m_History.lose_count * GuildBattleInfo.LOSE_POINT).ToString();
        // Participation is wins plus losses, for example 4 + 2 = 6.
        m_Label_ParticipationCount.text             = (m_History.win_count + m_History.lose_count).ToString();
        m_Label_MemberCount.text                    = m_History.member_count.ToString();

        m_Texture_EnemyGuildMark.spriteName         = m_History.enemy_guild_mark.ToString();
        m_Texture_EnemyGuildMarkBack.spriteName     = m_History.enemy_guild_mark_back.ToString();
        m_Label_EnemyGuildName.text                 = m_History.enemy_guild_name;
        // Same point formula as the player's side, using the enemy's counts.
        m_Label_EnemyWinCount.text                  = (m_History.enemy_win_count * GuildBattleInfo.WIN_POINT + m_History.enemy_lose_count * GuildBattleInfo.LOSE_POINT).ToString();
        m_Label_EnemyParticipationCount.text        = (m_History.enemy_win_count + m_History.enemy_lose_count).ToString();
        m_Label_EnemyMemberCount.text               = m_History.enemy_member_count.ToString();
    }

	private void Awake()
	{
		PanelRoot.Register( this );
        // Pushes this panel type onto the undo stack so back can close it.
        UndoRoot.StackPanel<UIPanel_GuildBattleDetailRecord>( this, false );
	}

	private void OnClick_Close()
	{
		// If the lock is already held, the tap is dropped, which keeps repeated taps from closing
		// twice.
		if ( !UITouchBlocker.TryLock( 0.4f ) )
		{
			return;
		}

		PanelRoot.Hide(this);
	}
}
