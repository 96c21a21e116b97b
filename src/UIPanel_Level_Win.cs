/*
 * Plays the victory screen after a level is won and collects the player's next choice. On Start a
 * coroutine hides every result and button panel, fades in the dimmed and background sprites,
 * scales in the clear sprite with a particle prefab, slides the title, and then fades in one
 * result panel and one button panel picked from Level.instance.type. Callers fill the result
 * numbers through the public properties, most of which store the value and write it straight into
 * a label. The button handlers write the next step into StartLevel_Info (enemy to visit, restart
 * flags, cleared modes) and then raise isDone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Level/LevelWinPanel", "Anchor_Center")]
public class UIPanel_Level_Win : MonoBehaviour
{
    /// <summary>
    /// Dimmed overlay: the intro sets its alpha to 0.3 times each fade factor, so it stays fainter
    /// than the three background sprites, which take the factor directly.
    /// </summary>
    public UISprite graySprite;
	public UISprite backgroundSprite;
    public UISprite backgroundSprite_L;
    public UISprite backgroundSprite_R;
	public UISprite levelClearSprite;
	/// <summary>
	/// Panel_2Buttons is faded in for ArenaNet levels and Panel_Buttons for every other type, so
	/// both must be assigned even though only one is shown.
	/// </summary>
	public UIPanel Panel_Buttons;
    public UIPanel Panel_2Buttons;
	/// <summary>
	/// Fallback result panel for any level type that has no dedicated branch in the coroutine.
	/// </summary>
	public UIPanel Panel_result;
    public UIPanel Panel_FriendMatchresult;
    public UIPanel Panel_RevengeResult;
    public UIPanel Panel_ArenaNetResult;
    public UIPanel Panel_ArenaNetLeagueResult;
    public UIPanel Panel_GuildBattleResult;
    public UIPanel Panel_ArenaResult;
    public UIPanel Panel_MonsterResult;

    public UILabel label_MonsterhonorPt_Value;
    public UILabel label_MonsterRankPt_Value;

    /// <summary>
    /// In FriendMatch levels Start hides Visit and Restart and moves Exit to x = 0, keeping its y
    /// and z.
    /// </summary>
    public UnityEngine.GameObject Button_Exit;
    public UnityEngine.GameObject Button_Restart;
    public UnityEngine.GameObject Button_Visit;

    public UILabel label_honorPt_Value ;
    public UILabel label_winCount_Value ; 
    public UILabel label_RankPt_Value ;
    public UILabel label_successiveBonus_Value;
    public UILabel label_FriendMatch_gold_Value;
    public UILabel label_Revenge_honorPt_Value;

    /// <summary>
    /// These sprites and the damage labels below are toggled and rescaled by the ArenaNet damage
    /// setters to make room for the damage rows.
    /// </summary>
    public UISprite sprite_ArenaNet_Back ;
    public UISprite sprite_ArenaNet_LineGold1 ;
    public UISprite sprite_ArenaNet_LineGold2 ;    
    public UILabel label_ArenaNet_honorPt_Value ;
    public UILabel label_ArenaNet_guildPt_Value ;
    public UILabel label_ArenaNet_loyalty_Value;
    public UILabel label_ArenaNet_MyTotalDamage ;
    public UILabel label_ArenaNet_MyTotalDamage_Value ;
    public UILabel label_ArenaNet_EnemyTotalDamage ;
    public UILabel label_ArenaNet_EnemyTotalDamage_Value ;

    public UISprite sprite_ArenaNetLeague_Back ;
    public UISprite sprite_ArenaNetLeague_LineGold1 ;
    public UISprite sprite_ArenaNetLeague_LineGold2 ;
    public UILabel label_ArenaNetLeague_rankPt_Value ;
	public UILabel label_ArenaNetLeague_honorPt_Value ;
	public UILabel label_ArenaNetLeague_guildPt_Value ;
	public UILabel label_ArenaNetLeague_loyalty_Value;	
	public UILabel label_ArenaNetLeague_MyTotalDamage ;
	public UILabel label_ArenaNetLeague_MyTotalDamage_Value ;
	public UILabel label_ArenaNetLeague_EnemyTotalDamage ;
	public UILabel label_ArenaNetLeague_EnemyTotalDamage_Value ;

    public UILabel label_guildBattle_guildPt;
    public UILabel label_guildBattle_loyaltyPt;
    public UILabel label_guildBattle_honorPt;
    public UILabel label_guildBattle_medalPt;

    public UILabel label_Arena_RankPt;
    public UILabel label_Arena_DimensionPt;

	public UnityEngine.GameObject Title ;
    public UnityEngine.GameObject FxPrefab;
    public PlaySoundOneShot spriteMoveSound;
    public PlaySoundOneShot scaleSound;
    /// <summary>
    /// Neither rankPt nor takeRankPt touches a label when set; they only reach the screen when
    /// UpdateRankPoint is called afterwards.
    /// </summary>
    int takeRankPt = 0;
    public int TakeRankPt {
        get { return takeRankPt; }
        set { takeRankPt = value; }
    }
    int rankPt = 0;
    public int RankPt {
        get { return rankPt; }
        set { rankPt = value; }
    }
    int successiveBonus=0;
    public int SuccessiveBonus {
        get { return successiveBonus; }
        // The setter writes the label at once, so label_successiveBonus_Value must be assigned
        // before any caller sets this; the same holds for every label-writing setter below.
        set {
            successiveBonus = value;
            label_successiveBonus_Value.text = successiveBonus.ToString();
        }
    }
    int honorPt =0;
    public int HonorPt {
        get { return honorPt; }
        set {
            honorPt = value;
            label_honorPt_Value.text = honorPt.ToString();
        }
    }

    /// <summary>
    /// Both this setter and UpdateArenaRankPoint write label_Arena_DimensionPt, so whichever runs
    /// last decides what is shown.
    /// </summary>
    int dimensionstone_Pt = 0;
    public int Dimensionstone_Pt
    {
        get { return dimensionstone_Pt; }
        set
        {
            dimensionstone_Pt = value;
            label_Arena_DimensionPt.text = value.ToString();
        }
    }


    int winCount =0;
    public int WinCount {
        get { return winCount; }
        set {
            winCount = value;
            label_winCount_Value.text = winCount.ToString();
        }
    }

    int friendMatchfriendship_point = 0;
    public int FriendMatchFriendshipPoint {
        get { return friendMatchfriendship_point; }
        set {
            friendMatchfriendship_point = value;
            label_FriendMatch_gold_Value.text = friendMatchfriendship_point.ToString();
        }
    }
    int revengeHonor_point = 0;
    public int RevengeHonor_point
    {
        get { return revengeHonor_point; }
        set
        {
            revengeHonor_point = value;
            label_Revenge_honorPt_Value.text = revengeHonor_point.ToString();
        }
    }
    int monsterHonor_point = 0;
    public int MonsterHonor_point
    {
        get { return monsterHonor_point; }
        set
        {
            monsterHonor_point = value;
            label_MonsterhonorPt_Value.text = monsterHonor_point.ToString();
        }
    }
    int monsterRank_point = 0;
    public int MonsterRank_point
    {
        get { return monsterRank_point; }
        set
        {
            monsterRank_point = value;
            label_MonsterRankPt_Value.text = monsterRank_point.ToString();
        }
    }
    int arenaNet_honorPt_Value = 0;
    public int ArenaNet_honorPt_Value {
        get { return arenaNet_honorPt_Value; }
        set {
            arenaNet_honorPt_Value = value;
            label_ArenaNet_honorPt_Value.text = arenaNet_honorPt_Value.ToString();
        }
    }
    int arenaNet_guildPt_Value =0;
    public int ArenaNet_guildPt_Value {
        get { return arenaNet_guildPt_Value; }
        set {
            arenaNet_guildPt_Value = value;
            label_ArenaNet_guildPt_Value.text = arenaNet_guildPt_Value.ToString();
        }
    }
    int arenaNet_loyalty_Value = 0;
    public int ArenaNet_loyalty_Value
    {
        get { return arenaNet_loyalty_Value; }
        set
        {
            arenaNet_loyalty_Value = value;
            label_ArenaNet_loyalty_Value.text = arenaNet_loyalty_Value.ToString();
        }
    }
    /// <summary>
    /// Damage is shown with a leading minus sign, so 12345 is displayed as "-12345".
    /// </summary>
    long arenaNet_MyTotal_Damage_Value=0;
    public long ArenaNet_MyTotal_Damage_Value {
        get { return arenaNet_MyTotal_Damage_Value; }
        set {
            arenaNet_MyTotal_Damage_Value = value; 
            label_ArenaNet_MyTotalDamage_Value.text = string.Format("-{0}", value) ;

            // Setting either ArenaNet damage value applies the same layout: panel local Y 95, back
            // sprite Y scale 289, LineGold1 off and LineGold2 on, plus that damage row shown;
            // setting both repeats these steps, so their order does not matter.
            Panel_ArenaNetResult.cachedTransform.SetLocalY(95f);
            sprite_ArenaNet_Back.cachedTransform.SetScaleY(289f);
            sprite_ArenaNet_LineGold1.cachedGameObject.SetActive(false);
            sprite_ArenaNet_LineGold2.cachedGameObject.SetActive(true);
            label_ArenaNet_MyTotalDamage.cachedGameObject.SetActive(true);
            label_ArenaNet_MyTotalDamage_Value.cachedGameObject.SetActive(true);
        }
    }
    long arenaNet_EnemyTotal_Damage_Value = 0;
    public long ArenaNet_EnemyTotal_Damage_Value {
        get { return arenaNet_EnemyTotal_Damage_Value; }
        set {
            arenaNet_EnemyTotal_Damage_Value = value;
            label_ArenaNet_EnemyTotalDamage_Value.text = string.Format("-{0}", value);

            Panel_ArenaNetResult.cachedTransform.SetLocalY(95f);
            sprite_ArenaNet_Back.cachedTransform.SetScaleY(289f);
            sprite_ArenaNet_LineGold1.cachedGameObject.SetActive(false);
            sprite_ArenaNet_LineGold2.cachedGameObject.SetActive(true);
            label_ArenaNet_EnemyTotalDamage.cachedGameObject.SetActive(true);
            label_ArenaNet_EnemyTotalDamage_Value.cachedGameObject.SetActive(true);
        }
    }

    int arenaNetLeague_rankPt_Value = 0;
    public int ArenaNetLeague_rankPt_Value {
        get { return arenaNetLeague_rankPt_Value; }
        set {
            arenaNetLeague_rankPt_Value = value;
            label_ArenaNetLeague_rankPt_Value.text = arenaNetLeague_rankPt_Value.ToString();
        }
    }
	int arenaNetLeague_DimensionPt_Value = 0;
	public int ArenaNetLeague_dimensionPt_Value {
		get { return arenaNetLeague_DimensionPt_Value; }
		set {
			arenaNetLeague_DimensionPt_Value = value;
			label_ArenaNetLeague_honorPt_Value.text = arenaNetLeague_DimensionPt_Value.ToString();
		}
	}
    int arenaNetLeague_guildPt_Value = 0;
    public int ArenaNetLeague_guildPt_Value {
        get { return arenaNetLeague_guildPt_Value; }
        set {
            arenaNetLeague_guildPt_Value = value;
            label_ArenaNetLeague_guildPt_Value.text = arenaNetLeague_guildPt_Value.ToString();
        }
    }
	int arenaNetLeague_loyalty_Value = 0;
	public int ArenaNetLeague_loyalty_Value
	{
		get { return arenaNetLeague_loyalty_Value; }
		set
		{
			arenaNetLeague_loyalty_Value = value;
			label_ArenaNetLeague_loyalty_Value.text = arenaNetLeague_loyalty_Value.ToString();
		}
	}
	long arenaNetLeague_MyTotal_Damage_Value = 0;
    public long ArenaNetLeague_MyTotal_Damage_Value {
        get { return arenaNetLeague_MyTotal_Damage_Value; }
        set {
            arenaNetLeague_MyTotal_Damage_Value = value;
            label_ArenaNetLeague_MyTotalDamage_Value.text = string.Format("-{0}", value); 

            Panel_ArenaNetLeagueResult.cachedTransform.SetLocalY(95f);
            // The league layout matches the ArenaNet one except for a taller back sprite scale of
            // 335, leaving room for the extra rank point row.
            sprite_ArenaNetLeague_Back.cachedTransform.SetScaleY(335f);
            sprite_ArenaNetLeague_LineGold1.cachedGameObject.SetActive(false);
            sprite_ArenaNetLeague_LineGold2.cachedGameObject.SetActive(true);
            label_ArenaNetLeague_MyTotalDamage.cachedGameObject.SetActive(true);
            label_ArenaNetLeague_MyTotalDamage_Value.cachedGameObject.SetActive(true);
        }
    }
    long arenaNetLeague_EnemyTotal_Damage_Value = 0;
    public long ArenaNetLeague_EnemyTotal_Damage_Value {
        get { return arenaNetLeague_EnemyTotal_Damage_Value; }
        set {
            arenaNetLeague_EnemyTotal_Damage_Value = value;
            label_ArenaNetLeague_EnemyTotalDamage_Value.text = string.Format("-{0}", value);

            Panel_ArenaNetLeagueResult.cachedTransform.SetLocalY(95f);
            sprite_ArenaNetLeague_Back.cachedTransform.SetScaleY(335f);
            sprite_ArenaNetLeague_LineGold1.cachedGameObject.SetActive(false);
            sprite_ArenaNetLeague_LineGold2.cachedGameObject.SetActive(true);
            label_ArenaNetLeague_EnemyTotalDamage.cachedGameObject.SetActive(true);
            label_ArenaNetLeague_EnemyTotalDamage_Value.cachedGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Guild battle values are longs, unlike most other counters here, and are written to their
    /// labels with plain ToString.
    /// </summary>
    long guildbattle_guildPt_Value = 0;
    public long GuildBattle_guildPt_Value
    {
        get { return guildbattle_guildPt_Value; }
        set
        {
            guildbattle_guildPt_Value = value;
            label_guildBattle_guildPt.text = value.ToString();
        }
    }
    long guildbattle_loyaltyPt_Value = 0;
    public long GuildBattle_LoyaltyPt_Value
    {
        get { return guildbattle_loyaltyPt_Value; }
        set
        {
            guildbattle_loyaltyPt_Value = value;
            label_guildBattle_loyaltyPt.text = value.ToString();
        }
    }
    long guildbattle_honorPt_Value = 0;
    public long GuildBattle_honorPt_Value
    {
        get { return guildbattle_honorPt_Value; }
        set
        {
            guildbattle_honorPt_Value = value;
            label_guildBattle_honorPt.text = value.ToString();
        }
    }
    long guildbattle_medalPt_Value = 0;
    public long GuildBattle_medalPt_Value
    {
        get { return guildbattle_medalPt_Value; }
        set
        {
            guildbattle_medalPt_Value = value;
            label_guildBattle_medalPt.text = value.ToString();
        }
    }

    /// <summary>
    /// Cleared in Start and set to true by a handler that finishes without an early return; shop
    /// and message callbacks that return early leave it false.
    /// </summary>
    bool m_isDone;
    public bool isDone
    {
        get
        {
            return m_isDone;
        }
    }
	
	/// <summary>
	/// Registration happens in Awake, before Start runs the coroutine, so PanelRoot knows this
	/// panel as soon as it exists.
	/// </summary>
	void Awake()
	{
        PanelRoot.Register<UIPanel_Level_Win>(this);
    }


    public void UpdateRankPoint()
    {
        // With rankPt 1200 and takeRankPt 15 this gives "1200 [00ff00]( +15 )[-]", where the
        // bracket codes are NGUI colour markup that draws the gain in green.
        label_RankPt_Value.text = rankPt.ToString() + " [00ff00]( +" + takeRankPt.ToString() + " )[-]";
    }
    public void UpdateArenaRankPoint()
    {
        // The grade change picks the marker: 3 gives "▲3" and 0 gives "-".
        int a = StartLevel_Info.getRankingUpGrade;
        string b = string.Empty;
        if (a > 0) { b = "▲" + a; }
        else if (a < 0) { b = "▼" + a; }
        else { b = "-"; }
        // The rank number, the localized "Arena.rank" word and the marker are joined inside one
        // colour block, e.g. rank 42 with a change of 3 gives "[02F96A]42 <word> (▲3)[-]".
        string c = "[02F96A]" + RankingManager.instance.MyRankArena.rank + " " + LocaleString.Find("Arena.rank") + " (" + b + ")[-]";
		label_Arena_RankPt.text = c;
        label_Arena_DimensionPt.text = StartLevel_Info.getDimensionStone.ToString();
    }
	
    public void UpdateArenaNetLeagueRankPoint()
    { 
        // Same layout as UpdateRankPoint, but the total comes from Player_Info and the gain from
        // StartLevel_Info.getRankPoint rather than the two fields above.
        label_ArenaNetLeague_rankPt_Value.text = Player_Info.instance.Pvp_League_Rank_Point.Value.ToString() + " [00ff00]( +" + StartLevel_Info.getRankPoint.ToString() + " )[-]";
    }

    void Start()
	{
		// Reset here so a reused instance does not report a choice before the player presses a
		// button.
		m_isDone = false;	

		// The FriendMatch button layout is set before the coroutine starts; the buttons sit hidden
		// until the button panel fades in.
		if(Level.instance.type == Level.eType.FriendMatch)
		{
			Button_Visit.SetActive(false);
			Button_Restart.SetActive(false);
			Button_Exit.transform.localPosition = new Vector3(0f, Button_Exit.transform.localPosition.y, Button_Exit.transform.localPosition.z);
		}

		StartCoroutine(Coroutine_LevelWin());
    }
	
	/// <summary>
	/// Drops every serialized reference when the object is destroyed; the setters and coroutine
	/// dereference these fields, so they must not run after this.
	/// </summary>
	void OnDestroy()
	{
        graySprite = null;
        backgroundSprite = null;
        backgroundSprite_L = null;
        backgroundSprite_R = null;
        levelClearSprite = null;
        Panel_Buttons = null;
        Panel_2Buttons = null;
        Panel_result = null;
        Panel_FriendMatchresult = null;
        Panel_RevengeResult = null;
        Panel_ArenaNetResult = null;
        Panel_ArenaNetLeagueResult = null;
        Panel_GuildBattleResult = null;
        Panel_MonsterResult = null;
        label_MonsterhonorPt_Value = null;
        label_MonsterRankPt_Value = null;
        Button_Exit = null;
        Button_Restart = null;
        Button_Visit = null;
        label_honorPt_Value = null;
        label_winCount_Value = null;
        label_RankPt_Value = null;
        label_successiveBonus_Value = null;
        label_FriendMatch_gold_Value = null;
        label_Revenge_honorPt_Value = null;
        sprite_ArenaNet_Back = null;
        sprite_ArenaNet_LineGold1 = null;
        sprite_ArenaNet_LineGold2 = null;
        label_ArenaNet_honorPt_Value = null;
        label_ArenaNet_guildPt_Value = null;
        label_ArenaNet_loyalty_Value = null;
        label_ArenaNet_MyTotalDamage = null;
        label_ArenaNet_MyTotalDamage_Value = null;
        label_ArenaNet_EnemyTotalDamage = null;
        label_ArenaNet_EnemyTotalDamage_Value = null;
        sprite_ArenaNetLeague_Back = null;
        sprite_ArenaNetLeague_LineGold1 = null;
        sprite_ArenaNetLeague_LineGold2 = null;
        label_ArenaNetLeague_rankPt_Value = null;
        label_ArenaNetLeague_honorPt_Value = null;
        label_ArenaNetLeague_guildPt_Value = null;
        label_ArenaNetLeague_loyalty_Value = null;
        label_ArenaNetLeague_MyTotalDamage = null;
        label_ArenaNetLeague_MyTotalDamage_Value = null;
        label_ArenaNetLeague_EnemyTotalDamage = null;
        label_ArenaNetLeague_EnemyTotalDamage_Value = null;
        label_guildBattle_guildPt = null;
        label_guildBattle_loyaltyPt = null;
        label_guildBattle_honorPt = null;
        label_guildBattle_medalPt = null;
        label_Arena_RankPt = null;
        label_Arena_DimensionPt = null;
        Title = null;
        FxPrefab = null;
        spriteMoveSound = null;
        scaleSound = null;
    }

    /// <summary>
    /// Timeline: 0.5 s wait, 0.2 s background fade, music, 0.5 s wait, clear sprite scale with
    /// effect, 0.5 s wait, title tween, 0.6 s wait, then a 0.3 s result panel fade and a 0.3 s
    /// button panel fade.
    /// </summary>
    IEnumerator Coroutine_LevelWin()
    {
		// Title starts at local y 120 so the TweenPosition played later moves it from a known
		// place.
		Title.transform.localPosition = new Vector3(Title.transform.localPosition.x, 120, Title.transform.localPosition.z);
		// Each panel is both deactivated and set to alpha 0, so when a branch below reactivates it
		// the fade starts from fully transparent instead of flashing in.
		Panel_Buttons.gameObject.SetActive(false);
        Panel_2Buttons.gameObject.SetActive(false);
		Panel_Buttons.alpha = 0;
        Panel_2Buttons.alpha = 0;
		Panel_result.gameObject.SetActive(false);
        Panel_result.alpha = 0;
        Panel_FriendMatchresult.gameObject.SetActive(false);
        Panel_FriendMatchresult.alpha = 0;
        Panel_MonsterResult.gameObject.SetActive(false);
        Panel_MonsterResult.alpha = 0;
        Panel_ArenaNetResult.gameObject.SetActive(false);
        Panel_ArenaNetResult.alpha = 0;
        Panel_ArenaNetLeagueResult.gameObject.SetActive(false);
        Panel_ArenaNetLeagueResult.alpha = 0;
        Panel_ArenaResult.gameObject.SetActive(false);
        Panel_ArenaResult.alpha = 0;
		graySprite.alpha = 0;
		backgroundSprite.alpha = 0;
        backgroundSprite_L.alpha = 0;
        backgroundSprite_R.alpha = 0;
		levelClearSprite.alpha = 0;

        // WaitForSeconds uses scaled time, so these pauses stretch or stop with Time.timeScale;
        // the fade loops below step on WaitForFixedUpdate instead.
        yield return new WaitForSeconds(0.5f);
        //0.2초
        spriteMoveSound.Play();
        // Each factor yielded by FixedLoops.SinFactor is applied as alpha once per fixed update.
        foreach ( float factor in FixedLoops.SinFactor(0.2f) )
		{
			graySprite.alpha = factor * 0.3f;
			backgroundSprite.alpha = factor;
            backgroundSprite_L.alpha = factor;
            backgroundSprite_R.alpha = factor;
			yield return new WaitForFixedUpdate(); 
        }
        // Mission success music starts only after the background fade has finished.
        AudioManager.instance.Play(0, "BGM_MissionSuccess", false);
        yield return new WaitForSeconds(0.5f);
        scaleSound.Play();
        levelClearSprite.alpha = 1;
        // The original scale is saved before tripling it so the iTween call can shrink the sprite
        // back to it; a scale of (1,1,1) starts at (3,3,3) and eases back to (1,1,1) over 0.3 s.
        Vector3 vLevelScale = levelClearSprite.transform.localScale;
        levelClearSprite.transform.localScale = vLevelScale * 3;
        // The effect is spawned at the title's world position and then parented to Title, so it
        // moves with the title when the TweenPosition plays.
        GameObject fx = (GameObject)GameObject.Instantiate(FxPrefab, Title.transform.position, Quaternion.identity);
        fx.transform.parent = Title.transform;
        iTween.ScaleTo(levelClearSprite.gameObject, iTween.Hash("scale", vLevelScale, "time", 0.3f, "easetype", iTween.EaseType.easeOutExpo));
        yield return new WaitForSeconds(0.5f);
        // Reset is called before Play so the tween restarts from its beginning each time the panel
        // runs.
        Title.GetComponent<TweenPosition>().Reset();
        Title.GetComponent<TweenPosition>().Play(true);
        yield return new WaitForSeconds(0.6f);

		// FriendMatch Result
		if(Level.instance.type == Level.eType.FriendMatch)
		{
            // Within FriendMatch, revengeMode chooses the revenge result panel over the normal
            // friend match panel.
            if (StartLevel_Info.revengeMode)
            {
                //0.3초
                Panel_RevengeResult.gameObject.SetActive(true);
                foreach (float factor in FixedLoops.SinFactor(0.3f) )
                {
                    Panel_RevengeResult.alpha = factor;
                    yield return new WaitForFixedUpdate();
                }
            }
            else
            {
                //0.3초
                Panel_FriendMatchresult.gameObject.SetActive(true);
                foreach (float factor in FixedLoops.SinFactor(0.3f) )
                {
                    Panel_FriendMatchresult.alpha = factor;
                    yield return new WaitForFixedUpdate();
                }
            }
        }
        else if (Level.instance.type == Level.eType.MonsterArena)
        {
            //0.3초
            Panel_MonsterResult.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f) )
            {
                Panel_MonsterResult.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        else if (Level.instance.type == Level.eType.ArenaNet)
        {
            // ArenaNet levels split on ArenaNetManager's mode: plain ArenaNet gets its own panel
            // and any other mode gets the league panel.
            if(ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet)
            {
                //0.3초
                Panel_ArenaNetResult.gameObject.SetActive(true);
                foreach (float factor in FixedLoops.SinFactor(0.3f) )
                {
                    Panel_ArenaNetResult.alpha = factor;
                    yield return new WaitForFixedUpdate();
                }
            }
            else
            {
                //0.3초
                Panel_ArenaNetLeagueResult.gameObject.SetActive(true);
                foreach (float factor in FixedLoops.SinFactor(0.3f) )
                {
                    Panel_ArenaNetLeagueResult.alpha = factor;
                    yield return new WaitForFixedUpdate();
                }
            }
        }
        else if (Level.instance.type == Level.eType.GuildBattle)
        {
            //0.3초
            Panel_GuildBattleResult.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f) )
            {
                Panel_GuildBattleResult.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        else if (Level.instance.type == Level.eType.Arena)
        {
            //0.3초
            Panel_ArenaResult.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f) )
            {
                Panel_ArenaResult.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        else
		{
            //0.3초
            Panel_result.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f) )
            {
                Panel_result.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        // ArenaNet levels get the two-button panel; the GuildBattle branch and the default branch
        // run the same steps on Panel_Buttons.
        if (Level.instance.type == Level.eType.ArenaNet)
        {
            //0.3초
            Panel_2Buttons.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f) )
            {
                Panel_2Buttons.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        else if (Level.instance.type == Level.eType.GuildBattle)
        {
            //0.3초
            Panel_Buttons.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f) )
            {
                Panel_Buttons.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        else
        {
            //0.3초
            Panel_Buttons.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f) )
            {
                Panel_Buttons.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Copies the enemy user number from the manager that matches the first true mode flag, checked
    /// in the order arena, monster arena, arena net, guild battle; if none is set, visitUesr_no
    /// keeps its old value and isDone is still raised.
    /// </summary>
    void OnClick_Button_Visit()
	{
		
		if(StartLevel_Info.arenaMode)
		{ 
			StartLevel_Info.visitUesr_no = ArenaManager.instance.EnemyUserInfo_ReNew.o_target_user_no ;
		}
		else if(StartLevel_Info.monsterArenaMode)
		{
			StartLevel_Info.visitUesr_no = ArenaManager.instance.MonsterEnemyUserInfo.o_target_user_no;
		}
		else if(StartLevel_Info.arenaNetMode)
		{ 
			StartLevel_Info.visitUesr_no = ArenaNetManager.instance.EnemyUserID;
		}
        else if (StartLevel_Info.guildBattleMode)
        {
            StartLevel_Info.visitUesr_no = GuildManager.instance.guildBattleInfo.EnemyUserNo;
        }

        m_isDone = true;

    }

    /// <summary>
    /// Arena and monster arena restarts first check the matching play coin; when it is empty a
    /// dialog opens and the handler returns without setting isDone, leaving the panel waiting.
    /// </summary>
    void OnClick_Button_Restart()
	{
        if (StartLevel_Info.arenaMode)
		{
            // Arena restart clears arenaMode and sets arenaRestart, so later code sees a restart
            // request instead of the finished arena run.
            if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).isEmpty == true)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.PlayCoin.No"));
                return;
            }
			else
			{
                StartLevel_Info.visitUesr_no = 0;
                StartLevel_Info.arenaMode = false;
                StartLevel_Info.arenaRestart = true;
            }
		}
		else if(StartLevel_Info.monsterArenaMode)
		{
            if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster).isEmpty == true)
            {
                // The value 5 fills the gem cost into the localized text and is passed as the cost
                // shown by the gem dialog; it matches the Gem < 5 check in the gem callbacks.
                string desc = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);
                // The Yes callback continues the restart by gem; the No callback is null, so
                // declining just closes the dialog and isDone stays false.
                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(desc, 5, OnUseGem_InstedStamina_MonsterArena, null, string.Empty, string.Empty);
                return;
            }
            else
			{
                StartLevel_Info.visitUesr_no = 0;
                StartLevel_Info.monsterArenaMode = false;
                StartLevel_Info.monsterArenaRestart = true;
            }
        }
		else if(StartLevel_Info.arenaNetMode)
		{
			// ArenaNet restart only clears arenaNetMode and the visit target; it sets no restart
			// flag.
			StartLevel_Info.visitUesr_no = 0;
            StartLevel_Info.arenaNetMode = false;
		}
        else if (StartLevel_Info.guildBattleMode)
        {
            // Guild battle restart keeps guildBattleMode set and only adds guildBattleRestart.
            StartLevel_Info.visitUesr_no = 0;
            StartLevel_Info.guildBattleRestart = true;
        }

        m_isDone = true;
    }

    /// <summary>
    /// With fewer than 5 gems a second dialog offers the gem shop and isDone stays false; otherwise
    /// the arena restart flags are set, plus arenaRestart_ByGem to mark that gems replace the play
    /// coin. No gems are deducted in this method.
    /// </summary>
    private void OnUseGem_InstedStamina_Arena()
    {
        if (Player_Info.instance.Gem < 5)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            StartLevel_Info.visitUesr_no = 0;
            StartLevel_Info.arenaMode = false;
            StartLevel_Info.arenaRestart = true;
            StartLevel_Info.arenaRestart_ByGem = true;

            m_isDone = true;
        }
    }

    /// <summary>
    /// Monster arena counterpart of the handler above, using the monster arena flags and
    /// monsterArenaRestart_ByGem.
    /// </summary>
    private void OnUseGem_InstedStamina_MonsterArena()
    {
        if (Player_Info.instance.Gem < 5)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
        }
        else
        {
            StartLevel_Info.visitUesr_no = 0;
            StartLevel_Info.monsterArenaMode = false;
            StartLevel_Info.monsterArenaRestart = true;
            StartLevel_Info.monsterArenaRestart_ByGem = true;

            m_isDone = true;
        }
    }

    /// <summary>
    /// Opens the gem shop without touching isDone, so the win panel remains after the shop closes.
    /// </summary>
    private void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// Exit clears arenaRestart and the visit target but leaves the other mode and restart flags as
    /// they were.
    /// </summary>
    void OnClick_Button_Exit()
	{
        StartLevel_Info.arenaRestart = false;
        StartLevel_Info.visitUesr_no = 0;
        m_isDone = true;
    }

	/// <summary>
	/// Marks an arena restart with no visit target and raises isDone; unlike the Restart button it
	/// leaves arenaMode unchanged.
	/// </summary>
	private void Message_Confirm()
	{
        StartLevel_Info.arenaRestart = true;
        StartLevel_Info.visitUesr_no = 0;
        m_isDone = true;
	}

}
