/*
 * Drives the lose or draw screen shown after a match. Coroutine_LevelFail fades in the background
 * and either the draw or the fail sprite, then checks the StartLevel_Info mode flags in a fixed
 * order (arena, monster arena, network arena, guild battle) to fade in that mode's result panel
 * and then a button panel. Friend matches skip the result panel and show only a centred Exit
 * button. Callers push reward and damage figures through the properties, whose setters write the
 * labels at once. Button handlers store restart or visit choices in StartLevel_Info and finish
 * through Coroutine_LevelFail_Exit, which sets the inherited isDone flag.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelLosePanel", "Anchor_Center")]
public class UIPanel_Level_Lose : UIPanel_Level_Fail
{
    /// <summary>
    /// Faded in instead of levelFailSprite when isDraw is true; both start at alpha 0.
    /// </summary>
    public UISprite levelDrawSprite;
    public UILabel loseMessageLabel;
    public UILabel enemyNickLabel;

    public UISprite messageBackground;

    /// <summary>
    /// Hidden with alpha 0 at the start of Coroutine_LevelFail, then faded in and out only by the
    /// keep-win coroutines.
    /// </summary>
    public UIPanel Panel_KeepWin;
    public UIPanel Panel_Buttons;
    /// <summary>
    /// Used in place of Panel_Buttons only in network arena mode.
    /// </summary>
    public UIPanel Panel_2Buttons;

    /// <summary>
    /// Moved to local y 120 before its TweenPosition is reset and replayed, so the tween starts
    /// from a known height.
    /// </summary>
    public GameObject Title;
    public UILabel keepWinLabel;

    // Result
    public UIPanel Panel_result;
    public UILabel label_honorPt_Value;
    public UILabel label_winCount_Value;
    public UILabel label_RankPt_Value;
    public UIPanel Panel_MonsterResult;
    public UILabel label_MonsterRankPt_Value;
    public UILabel label_MonsterhonorPt_Value;	

	// 어레나넷 result
	public UIPanel Panel_ArenaNetResult;
	public UISprite sprite_ArenaNet_Back;
	public UISprite sprite_ArenaNet_LineGold1;
	public UISprite sprite_ArenaNet_LineGold2;
	public UILabel label_ArenaNet_honorPt_Value;
	public UILabel label_ArenaNet_guildPt_Value;
	public UILabel label_ArenaNet_loyalty_Value;

    public UILabel label_ArenaNet_MyTotalDamage;
    public UILabel label_ArenaNet_EnemyTotalDamage;
    public UILabel label_ArenaNet_MyTotalDamage_Value;			
    public UILabel label_ArenaNet_EnemyTotalDamage_Value;

	// 어레나넷 리그 result
	public UIPanel Panel_ArenaNetLeagueResult;
	public UISprite sprite_ArenaNetLeague_Back;
	public UISprite sprite_ArenaNetLeague_LineGold1;
	public UISprite sprite_ArenaNetLeague_LineGold2;
	public UILabel label_ArenaNetLeague_rankPt_Value;
	public UILabel label_ArenaNetLeague_DimensionPt_Value;
	public UILabel label_ArenaNetLeague_guildPt_Value;
	public UILabel label_ArenaNetLeague_loyalty_Value;

	public UILabel label_ArenaNetLeague_MyTotalDamage;
	public UILabel label_ArenaNetLeague_EnemyTotalDamage;
	public UILabel label_ArenaNetLeague_MyTotalDamage_Value;			
	public UILabel label_ArenaNetLeague_EnemyTotalDamage_Value;

    // ARENA
    public UIPanel Panel_Arena_result;
    public UILabel label_Arena_Value;
    public UILabel label_Arena_dimensionstone_Value;

    // 길드전
    public UIPanel Panel_GuildBattleResult;
    public UILabel label_guildBattle_guildPt;
    public UILabel label_guildBattle_loyaltyPt;
    public UILabel label_guildBattle_honorPt;
    public UILabel label_guildBattle_medalPt;

    // Buttons
    public GameObject Button_Exit;
    public GameObject Button_Restart;
    public GameObject Button_Visit;
    public GameObject Button_KeepWin;
    public GameObject Button_KeepWinExit;
    /// <summary>
    /// Rewritten every frame by Update with the player's current gem count.
    /// </summary>
    public UILabel Label_gemValue;
    public UILabel Label_keepWingemValue;

    /// <summary>
    /// Sets the keep-win price and decides whether Coroutine_KeepWin_Exit sends a keep-win request
    /// at all.
    /// </summary>
    private int winCount;
    /// <summary>
    /// Shown with rankPt in the monster arena result as "rankPt ( takeRankPt )".
    /// </summary>
    private int takeRankPt;
    private int rankPt;

	private int arenaNet_honorPt_Value = 0;
	private int arenaNet_guildPt_Value = 0;
	private int arenaNet_loyalty_Value = 0;
	private long arenaNet_MyTotal_Damage_Value = 0;
	private long arenaNet_EnemyTotal_Damage_Value = 0;

	private int arenaNetLeague_DimensionPt_Value = 0;
	private int arenaNetLeague_guildPt_Value = 0;
	private int arenaNetLeague_loyalty_Value = 0;
	private long arenaNetLeague_MyTotal_Damage_Value = 0;
	private long arenaNetLeague_EnemyTotal_Damage_Value = 0;

    private long guildbattle_guildPt_Value = 0;
    private long guildbattle_loyaltyPt_Value = 0;
    private long guildbattle_honorPt_Value = 0;
    private long guildbattle_medalPt_Value = 0;

    /// <summary>
    /// Re-entry guard for OnClick_Button_KeepWin. It is cleared when gems run short or after the
    /// keep-win request returns, so the button can be pressed again.
    /// </summary>
    private bool block;

    #region + Properties +

    public int WinCount
    {
        get
        {
            return winCount;
        }
        set
        {
            winCount = value;
        }
    }

    public int TakeRankPt
    {
        get
        {
            return takeRankPt;
        }
        set
        {
            takeRankPt = value;
        }
    }

    public int RankPt
    {
        get
        {
            return rankPt;
        }
        set
        {
            rankPt = value;
        }
    }

    /// <summary>
    /// Like the other network arena setters, this one writes its label as soon as the value is
    /// stored, so the label reference must be assigned before any caller sets a value. The getter
    /// only returns the stored number.
    /// </summary>
    public int ArenaNet_honorPt_Value
    {
        get
        {
            return arenaNet_honorPt_Value;
        }
        set
        {
            arenaNet_honorPt_Value = value;
            label_ArenaNet_honorPt_Value.text = arenaNet_honorPt_Value.ToString();
        }
    }

    public int ArenaNet_guildPt_Value
    {
        get
        {
            return arenaNet_guildPt_Value;
        }
        set
        {
            arenaNet_guildPt_Value = value;
            label_ArenaNet_guildPt_Value.text = arenaNet_guildPt_Value.ToString();
        }
    }

    public int ArenaNet_loyalty_Value
    {
        get
        {
            return arenaNet_loyalty_Value;
        }
        set
        {
            arenaNet_loyalty_Value = value;
            label_ArenaNet_loyalty_Value.text = arenaNet_loyalty_Value.ToString();
        }
    }

	public long ArenaNet_MyTotal_Damage_Value
	{
		get
		{
			return arenaNet_MyTotal_Damage_Value;
		}
		set
		{
			arenaNet_MyTotal_Damage_Value = value;
			// Prefixes a minus sign to the raw number, so 1500 is shown as "-1500".
			label_ArenaNet_MyTotalDamage_Value.text = string.Format("-{0}", value);

			// 높이 조절
			Panel_ArenaNetResult.cachedTransform.SetLocalY(95);
			sprite_ArenaNet_Back.cachedTransform.SetScaleY(278);

			// Swaps which gold divider is visible to match the taller background.
			sprite_ArenaNet_LineGold1.cachedGameObject.SetActive(false);
			sprite_ArenaNet_LineGold2.cachedGameObject.SetActive(true);

			// The damage caption and value stay hidden until a damage value is set.
			label_ArenaNet_MyTotalDamage.cachedGameObject.SetActive(true);
			label_ArenaNet_MyTotalDamage_Value.cachedGameObject.SetActive(true);
		}
	}

	public long ArenaNet_EnemyTotal_Damage_Value
	{
		get
		{
			return arenaNet_EnemyTotal_Damage_Value;
		}
		set
		{
			arenaNet_EnemyTotal_Damage_Value = value;
			label_ArenaNet_EnemyTotalDamage_Value.text = string.Format("-{0}", value);

			// 높이 조절
			Panel_ArenaNetResult.cachedTransform.SetLocalY(95);
			sprite_ArenaNet_Back.cachedTransform.SetScaleY(278);

			sprite_ArenaNet_LineGold1.cachedGameObject.SetActive(false);
			sprite_ArenaNet_LineGold2.cachedGameObject.SetActive(true);

			label_ArenaNet_EnemyTotalDamage.cachedGameObject.SetActive(true);
			label_ArenaNet_EnemyTotalDamage_Value.cachedGameObject.SetActive(true);
		}
	}

	// ArenaNetLeague_DimensionPt
	public int ArenaNetLeague_dimensionPt_Value
	{
		get
		{
			return arenaNetLeague_DimensionPt_Value;
		}
		set
		{
			arenaNetLeague_DimensionPt_Value = value;
			label_ArenaNetLeague_DimensionPt_Value.text = arenaNetLeague_DimensionPt_Value.ToString();
		}
	}

	public int ArenaNetLeague_guildPt_Value
	{
		get
		{
			return arenaNetLeague_guildPt_Value;
		}
		set
		{
			arenaNetLeague_guildPt_Value = value;
			label_ArenaNetLeague_guildPt_Value.text = arenaNetLeague_guildPt_Value.ToString();
		}
	}

	public int ArenaNetLeague_loyalty_Value
	{
		get
		{
			return arenaNetLeague_loyalty_Value;
		}
		set
		{
			arenaNetLeague_loyalty_Value = value;
			label_ArenaNetLeague_loyalty_Value.text = arenaNetLeague_loyalty_Value.ToString();
		}
	}

	public long ArenaNetLeague_MyTotal_Damage_Value
	{
		get
		{
			return arenaNetLeague_MyTotal_Damage_Value;
		}
		set
		{
			arenaNetLeague_MyTotal_Damage_Value = value;
			// Works like the ArenaNet damage setter, so 2300 becomes "-2300".
			label_ArenaNetLeague_MyTotalDamage_Value.text = string.Format("-{0}", value);

			// 높이 조절
			Panel_ArenaNetLeagueResult.cachedTransform.SetLocalY(95);
			sprite_ArenaNetLeague_Back.cachedTransform.SetScaleY(329);

			sprite_ArenaNetLeague_LineGold1.cachedGameObject.SetActive(false);
			sprite_ArenaNetLeague_LineGold2.cachedGameObject.SetActive(true);

			label_ArenaNetLeague_MyTotalDamage.cachedGameObject.SetActive(true);
			label_ArenaNetLeague_MyTotalDamage_Value.cachedGameObject.SetActive(true);
		}
	}
	public long ArenaNetLeague_EnemyTotal_Damage_Value
	{
		get
		{
			return arenaNetLeague_EnemyTotal_Damage_Value;
		}
		set
		{
			arenaNetLeague_EnemyTotal_Damage_Value = value;
			label_ArenaNetLeague_EnemyTotalDamage_Value.text = string.Format("-{0}", value);

			// 높이 조절
			Panel_ArenaNetLeagueResult.cachedTransform.SetLocalY(95);
			sprite_ArenaNetLeague_Back.cachedTransform.SetScaleY(329);

			sprite_ArenaNetLeague_LineGold1.cachedGameObject.SetActive(false);
			sprite_ArenaNetLeague_LineGold2.cachedGameObject.SetActive(true);

			label_ArenaNetLeague_EnemyTotalDamage.cachedGameObject.SetActive(true);
			label_ArenaNetLeague_EnemyTotalDamage_Value.cachedGameObject.SetActive(true);
		}
	}
    /// <summary>
    /// Coroutine_Show_Panel_Result later overwrites all four guild battle labels with
    /// StartLevel_Info values, so text written by these setters is replaced once the result panel
    /// appears.
    /// </summary>
    public long GuildBattle_guildPt_Value
    {
        get
        {
            return guildbattle_guildPt_Value;
        }
        set
        {
            guildbattle_guildPt_Value = value;
            label_guildBattle_guildPt.text = value.ToString();
        }
    }

    public long GuildBattle_LoyaltyPt_Value
    {
        get
        {
            return guildbattle_loyaltyPt_Value;
        }
        set
        {
            guildbattle_loyaltyPt_Value = value;
            label_guildBattle_loyaltyPt.text = value.ToString();
        }
    }

    public long GuildBattle_honorPt_Value
    {
        get
        {
            return guildbattle_honorPt_Value;
        }
        set
        {
            guildbattle_honorPt_Value = value;
            label_guildBattle_honorPt.text = value.ToString();
        }
    }

    public long GuildBattle_medalPt_Value
    {
        get
        {
            return guildbattle_medalPt_Value;
        }
        set
        {
            guildbattle_medalPt_Value = value;
            label_guildBattle_medalPt.text = value.ToString();
        }
    }

    bool isDraw = false;
    /// <summary>
    /// Chooses between levelDrawSprite and levelFailSprite in Coroutine_LevelFail. It must be set
    /// before that coroutine reaches its sprite fade.
    /// </summary>
    public bool IsDraw
    {
        get
        {
            return isDraw;
        }
        set
        {
            isDraw = value;
        }
    }

    public bool NotUseWinMessage
    {
        get
        {
            return notUseWinMessage;
        }
        set
        {
            notUseWinMessage = value;
        }
    }

    private bool notUseWinMessage = false;

    private int dimensionstone_Pt = 0;
    /// <summary>
    /// UpdateArenaRankPoint overwrites this label with StartLevel_Info.getDimensionStone, so in
    /// arena mode the value set here is replaced when the result panel shows.
    /// </summary>
    public int Dimensionstone_Pt
    {
        get
        {
            return dimensionstone_Pt;
        }
        set
        {
            dimensionstone_Pt = value;
            label_Arena_dimensionstone_Value.text = value.ToString();
        }
    }

    #endregion + Properties +

    /// <summary>
    /// Builds the arena rank line from the current rank held by RankingManager and the rank change
    /// in StartLevel_Info, and shows the dimension stone reward.
    /// </summary>
    public void UpdateArenaRankPoint()
    {
        int RankUp = StartLevel_Info.getRankingUpGrade;

        string rankUp = string.Empty;

        // The sign of the change picks the marker. A change of 2 gives "▲2", and a change of -3 is
        // joined as is, giving "▼-3". Zero gives "-".
        if (RankUp > 0)
        {
            rankUp = "▲" + RankUp;
        }
        else if (RankUp < 0)
        {
            rankUp = "▼" + RankUp;
        }
        else if (RankUp == 0)
        {
            rankUp = "-";
        }

        // The text is wrapped in NGUI colour markup that [-] closes. For rank 12 and a change of 2
        // it reads "12 <localized Arena.rank> (▲2)".
        string dimensionstone = "[FF3549]" + RankingManager.instance.MyRankArena.rank.ToString() + " " + LocaleString.Find("Arena.rank") + " (" + rankUp + ")[-]";
        label_Arena_Value.text = dimensionstone;
        label_Arena_dimensionstone_Value.text = StartLevel_Info.getDimensionStone.ToString();
    }


    #region + Behaviour +

    /// <summary>
    /// Registers this instance with PanelRoot under its own type as soon as the object wakes.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register<UIPanel_Level_Lose>(this);
    }

    void Update()
    {
        // The "#,0" format adds group separators and always prints at least one digit, so 12345
        // becomes "12,345" and 0 becomes "0".
        Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
    }

    #endregion + Behaviour +

    #region + Coroutine +

    /// <summary>
    /// Steps run one after another: reset layout, fade in the background, play the sound, fade in
    /// the draw or fail sprite, pause 0.5 s, then show the mode-specific panels. Each fade waits
    /// one fixed update per factor, so its speed follows the fixed timestep.
    /// </summary>
    override protected IEnumerator Coroutine_LevelFail()
    {
		// In friend matches only Exit remains, moved to x 0 so the single button sits in the
		// centre.
		if (Level.instance.type == Level.eType.FriendMatch)
		{
			Button_Visit.SetActive(false);
			Button_Restart.SetActive(false);

			Button_Exit.transform.localPosition = new Vector3(0, Button_Exit.transform.localPosition.y, Button_Exit.transform.localPosition.z);
		}

		// Title is placed at y 120 before any fade, so the later TweenPosition replay starts from
		// this height.
		Title.transform.localPosition = new Vector3(Title.transform.localPosition.x, 120f, Title.transform.localPosition.z);

        // Both button panels start inactive and transparent so the later coroutines can fade them
        // in from zero.
        Panel_Buttons.gameObject.SetActive(false);
        Panel_Buttons.alpha = 0f;
        Panel_KeepWin.gameObject.SetActive(false);
        Panel_KeepWin.alpha = 0f;

        graySprite.alpha = 0.3f;

        // The chained assignment sets all three sprites to alpha 0 in one statement.
        levelDrawSprite.alpha =
        levelFailSprite.alpha =
        backgroundSprite.alpha = 0f;

        backgroundSprite_L.alpha = 0;
        backgroundSprite_R.alpha = 0;

        // The left, right and centre background pieces receive the same factor on each step, so
        // they fade in together.
        foreach (float factor in FixedLoops.SinFactor(this.backgroundFadeInTime, 1f))
        {
            backgroundSprite.alpha = factor;
            backgroundSprite_L.alpha = factor;
            backgroundSprite_R.alpha = factor;
            yield return new WaitForFixedUpdate();
        }

        // The sound plays only after the background fade has finished.
        this.levelFailSound.Play();

        if (isDraw)
        {
            foreach (float factor in FixedLoops.SinFactor(this.levelFailFadeInTime, 1f))
            {
                levelDrawSprite.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        else
        {
            foreach (float factor in FixedLoops.SinFactor(this.levelFailFadeInTime, 1f))
            {
                levelFailSprite.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }

        // A fixed half-second pause before any result or button panel appears.
        yield return new WaitForSeconds(0.5f);


		// Friend matches wait one more second and show only the buttons, without a result panel.
		if (Level.instance.type == Level.eType.FriendMatch)
		{
			yield return new WaitForSeconds(1f);
			yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
		}
		else
		{
        // The mode flags are checked in this order, and the first true one wins. If none is set,
        // the coroutine ends after the pause without showing a result or button panel.
        if (StartLevel_Info.arenaMode)
        {
            // Both winCount branches replay the title tween, wait 0.6 s for it, then show the
            // result panel and then the buttons.
            if (0 < winCount)
            {
                Title.GetComponent<TweenPosition>().Reset();
                Title.GetComponent<TweenPosition>().Play(true);
                yield return new WaitForSeconds(0.6f);
                yield return StartCoroutine(Coroutine_Show_Panel_Result());
                yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
            }
            else
            {
                Title.GetComponent<TweenPosition>().Reset();
                Title.GetComponent<TweenPosition>().Play(true);
                yield return new WaitForSeconds(0.6f);

				if (Level.instance.type == Level.eType.FriendMatch)
				{
					yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
				}
				else
				{
	                // 결과 보여주기
	                yield return StartCoroutine(Coroutine_Show_Panel_Result());
	                yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
	            }
			}
		}
        else if (StartLevel_Info.monsterArenaMode)
		{
            Title.GetComponent<TweenPosition>().Reset();
            Title.GetComponent<TweenPosition>().Play(true);
            yield return new WaitForSeconds(0.6f);
			if (Level.instance.type == Level.eType.FriendMatch)
			{
				yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
			}
			else
			{
				// 결과 보여주기
				yield return StartCoroutine(Coroutine_Show_Panel_Result());
				yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
			}
        }
        else if (StartLevel_Info.arenaNetMode)
        {
            Title.GetComponent<TweenPosition>().Reset();
            Title.GetComponent<TweenPosition>().Play(true);
            yield return new WaitForSeconds(0.6f);

            // 결과 보여주기
            yield return StartCoroutine(Coroutine_Show_Panel_Result());
            yield return StartCoroutine(Coroutine_Show_Panel_2Buttons());
        }
        else if (StartLevel_Info.guildBattleMode)
        {
            Title.GetComponent<TweenPosition>().Reset();
            Title.GetComponent<TweenPosition>().Play(true);
            yield return new WaitForSeconds(0.6f);

            // 결과 보여주기
            yield return StartCoroutine(Coroutine_Show_Panel_Result());
            yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
        }
		}
    }

    /// <summary>
    /// The panel is activated before the fade, because alpha changes on an inactive object would
    /// not be seen.
    /// </summary>
    private IEnumerator Coroutine_Show_Panel_KeepWin()
    {
        Panel_KeepWin.gameObject.SetActive(true);
        foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
        {
            Panel_KeepWin.alpha = factor;
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Fades out with 1 - factor and deactivates the panel only after the fade, so it disappears
    /// smoothly instead of at once.
    /// </summary>
    private IEnumerator Coroutine_Hide_Panel_KeepWin()
    {
        foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
        {
            Panel_KeepWin.alpha = 1f - factor;
            yield return new WaitForFixedUpdate();
        }
        Panel_KeepWin.gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks the result panel with the same flag order as Coroutine_LevelFail, fills any labels
    /// computed here, then activates the panel and fades it in over 0.3 s.
    /// </summary>
    private IEnumerator Coroutine_Show_Panel_Result()
    {
        if (StartLevel_Info.arenaMode)
        {
            // The rank text is rebuilt just before the panel becomes visible, so it reflects the
            // ranking data at that moment.
            UpdateArenaRankPoint();
            Panel_Arena_result.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
            {
                Panel_Arena_result.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
		else if (StartLevel_Info.monsterArenaMode)
		{
            // Monster arena honour is always shown as "0". For rankPt 1200 and takeRankPt -15 the
            // rank label reads "1200 ( -15 )", with the bracketed part coloured by markup.
            label_MonsterhonorPt_Value.text = "0";
            label_MonsterRankPt_Value.text = (rankPt).ToString() + " [ff0000]( " + takeRankPt.ToString() + " )[-]";
            Panel_MonsterResult.gameObject.SetActive(true);
            foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
            {
                Panel_MonsterResult.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
        else if (StartLevel_Info.arenaNetMode)
        {
			// The ArenaNetManager mode chooses between the plain network arena panel and the
			// league panel. Only the league branch writes a label here; the other values come from
			// the property setters.
			if (ArenaNetManager.instance.Mode == ArenaNetManager.eMode.ArenaNet)
			{
				Panel_ArenaNetResult.gameObject.SetActive(true);

				foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
				{
					Panel_ArenaNetResult.alpha = factor;
					yield return new WaitForFixedUpdate();	
				}
			}
			else
			{
				// Combines the player's league rank points with the points gained from
				// StartLevel_Info, in the same "total ( gain )" form as the monster arena.
				label_ArenaNetLeague_rankPt_Value.text = Player_Info.instance.Pvp_League_Rank_Point + " [ff0000]( " + StartLevel_Info.getRankPoint + " )[-]";

				Panel_ArenaNetLeagueResult.gameObject.SetActive(true);

				foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
				{
					Panel_ArenaNetLeagueResult.alpha = factor;
					yield return new WaitForFixedUpdate();	
				}
			}
        }
        else if (StartLevel_Info.guildBattleMode)
        {
            // All four guild battle labels are filled from StartLevel_Info at display time.
            label_guildBattle_guildPt.text = StartLevel_Info.getGuildPoint.ToString();
            label_guildBattle_loyaltyPt.text = StartLevel_Info.getServicePoint.ToString();
            label_guildBattle_medalPt.text = StartLevel_Info.getGuildBattleWinPoint.ToString();
            label_guildBattle_honorPt.text = StartLevel_Info.getHonorPoint.ToString();

            Panel_GuildBattleResult.gameObject.SetActive(true);

            foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
            {
                Panel_GuildBattleResult.alpha = factor;
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Mirrors Coroutine_Show_Panel_Result with the same flag order: it fades the active mode's
    /// panel out with 1 - factor over 0.3 s, then deactivates it.
    /// </summary>
    private IEnumerator Coroutine_Hide_Panel_Result()
    {
        if (StartLevel_Info.arenaMode)
        {
            foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
            {
                Panel_Arena_result.alpha = 1f - factor;
                yield return new WaitForFixedUpdate();
            }
            Panel_Arena_result.gameObject.SetActive(false);
        }
		else if (StartLevel_Info.monsterArenaMode)
		{
            foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
            {
                Panel_MonsterResult.alpha = 1f - factor;
                yield return new WaitForFixedUpdate();
            }
            Panel_MonsterResult.gameObject.SetActive(false);
        }
        else if (StartLevel_Info.arenaNetMode)
        {
            foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
            {
                Panel_ArenaNetResult.alpha = 1f - factor;
                yield return new WaitForFixedUpdate();
            }
			Panel_ArenaNetResult.gameObject.SetActive(false);
        }
        else if (StartLevel_Info.guildBattleMode)
        {
            foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
            {
                Panel_GuildBattleResult.alpha = 1f - factor;
                yield return new WaitForFixedUpdate();
            }
            Panel_GuildBattleResult.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Activates and fades in the shared button panel over 0.3 s.
    /// </summary>
    private IEnumerator Coroutine_Show_Panel_Buttons()
    {
        Panel_Buttons.gameObject.SetActive(true);
        foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
        {
            Panel_Buttons.alpha = factor;
            yield return new WaitForFixedUpdate();
        }
    }

    private IEnumerator Coroutine_Show_Panel_2Buttons()
    {
        Panel_2Buttons.gameObject.SetActive(true);
        foreach (float factor in FixedLoops.SinFactor(0.3f, 1f))
        {
            Panel_2Buttons.alpha = factor;
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Sets the inherited isDone flag and ends at once. The button handlers in this panel finish by
    /// starting this coroutine.
    /// </summary>
    private IEnumerator Coroutine_LevelFail_Exit()
    {
        this.isDone = true;
        yield break;
    }

    /// <summary>
    /// Recomputes the price from winCount and waits for the ArenaManager keep-win request to finish
    /// before changing any UI.
    /// </summary>
    private IEnumerator Coroutine_LevelFail_KeepWin()
    {
        int keepwin_gemstone = ArenaManager.instance.GetArenaKeepWinPrice(winCount);

        yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_KEEPWIN_U(keepwin_gemstone, winCount));

        // Releases the click guard, then disables both keep-win colliders so neither button can
        // send another request while the panels swap.
        block = false;
        Button_KeepWin.GetComponent<BoxCollider>().enabled = false;
        Button_KeepWinExit.GetComponent<BoxCollider>().enabled = false;

        // Hides the keep-win panel before the result and button panels fade in, so the panels
        // never overlap.
        yield return StartCoroutine(Coroutine_Hide_Panel_KeepWin());
        yield return StartCoroutine(Coroutine_Show_Panel_Result());
        yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
    }

    /// <summary>
    /// UITouchBlocker.TryLock(0.4f) rejects the tap when the lock is not granted, which stops rapid
    /// double taps. The restart flags and visit target are cleared before the keep-win exit flow
    /// runs.
    /// </summary>
    private void OnClick_Button_KeepWinExit()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;

        StartLevel_Info.arenaRestart = false;
        StartLevel_Info.monsterArenaRestart = false;
        StartLevel_Info.visitUesr_no = 0;
        StartCoroutine(Coroutine_KeepWin_Exit());
    }

    /// <summary>
    /// The block flag is set before the price check, so a second tap during the request is ignored.
    /// </summary>
    private void OnClick_Button_KeepWin()
    {

        if (block) return;
        block = true;

        int keepwin_gemstone = ArenaManager.instance.GetArenaKeepWinPrice(winCount);

        // When gems fall short of the price, a Yes/No prompt offers the gem shop. The guard is
        // cleared so the player can retry after buying gems.
        if (Player_Info.instance.Gem < keepwin_gemstone)
        {
            // 보석상점 열기 
            PanelRoot.Show<UIPanel_Message_YesNo>().
                ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),
                OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            block = false;
            return;
        }

        StartCoroutine(Coroutine_LevelFail_KeepWin());
    }

    /// <summary>
    /// Declines keep-win. It sends a request with price 0 only when at least one win exists:
    /// winCount 3 sends (0, 3), while 0 sends nothing. It then runs the same panel sequence as a
    /// paid keep-win.
    /// </summary>
    private IEnumerator Coroutine_KeepWin_Exit()
    {
        if (0 < winCount) yield return StartCoroutine(ArenaManager.instance.Coroutine_P_ARENA_ROUND_KEEPWIN_U(0, (short)winCount));


        Button_KeepWin.GetComponent<BoxCollider>().enabled = false;
        Button_KeepWinExit.GetComponent<BoxCollider>().enabled = false;

        yield return StartCoroutine(Coroutine_Hide_Panel_KeepWin());
        yield return StartCoroutine(Coroutine_Show_Panel_Result());
        yield return StartCoroutine(Coroutine_Show_Panel_Buttons());
    }

    /// <summary>
    /// Copies the opponent's user number from whichever manager matches the active mode, then
    /// exits. This handler uses no TryLock. If no mode flag is set, visitUesr_no keeps its previous
    /// value.
    /// </summary>
    private void OnClick_Button_Visit()
    {
        if (StartLevel_Info.arenaMode)
        {
            StartLevel_Info.visitUesr_no = ArenaManager.instance.EnemyUserInfo_ReNew.o_target_user_no;
        }
        else if (StartLevel_Info.monsterArenaMode)
        {
            StartLevel_Info.visitUesr_no = ArenaManager.instance.MonsterEnemyUserInfo.o_target_user_no;
        }
        else if (StartLevel_Info.arenaNetMode)
        {
            StartLevel_Info.visitUesr_no = ArenaNetManager.instance.EnemyUserID;
        }
        else if (StartLevel_Info.guildBattleMode)
        {
            StartLevel_Info.visitUesr_no = GuildManager.instance.guildBattleInfo.EnemyUserNo;
        }
        StartCoroutine(Coroutine_LevelFail_Exit());
    }

    /// <summary>
    /// After the touch lock, each mode checks its own resource and then sets its restart flag
    /// before exiting. If the resource is missing, the panel stays open with a message instead.
    /// </summary>
    private void OnClick_Button_Restart()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;

        if (StartLevel_Info.arenaMode)
        {
            // With no arena play coin, only a confirm message is shown and the mode flags stay
            // unchanged.
            if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Arena).isEmpty)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Arena.PlayCoin.No"), null);
                return;
            }
            // arenaMode is cleared while arenaRestart is set, so the restart request is carried by
            // its own flag.
            StartLevel_Info.arenaMode = false;
            StartLevel_Info.visitUesr_no = 0;
            StartLevel_Info.arenaRestart = true;

            StartCoroutine(Coroutine_LevelFail_Exit());
        }
		else if (StartLevel_Info.monsterArenaMode)
		{
            // With no monster play coin, the player is offered to pay 5 gems instead. The same 5
            // fills the message text and the dialog's cost argument, and choosing yes calls
            // OnUseGem_InstedStamina_MonsterArena.
            if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Monster).isEmpty)
            {
                string msg = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);

                PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 5, OnUseGem_InstedStamina_MonsterArena, null, string.Empty, string.Empty);
                return;
            }

            StartLevel_Info.monsterArenaMode = false;
			StartLevel_Info.visitUesr_no = 0;
			StartLevel_Info.monsterArenaRestart = true;
			StartCoroutine(Coroutine_LevelFail_Exit());
		}
		else if (StartLevel_Info.arenaNetMode)
		{
			StartLevel_Info.arenaNetMode = false;
			StartLevel_Info.visitUesr_no = 0;
		}
        else if (StartLevel_Info.guildBattleMode)
        {
            // Guild battle sets guildBattleRestart but leaves guildBattleMode set.
            StartLevel_Info.guildBattleRestart = true;
            StartLevel_Info.visitUesr_no = 0;
            StartCoroutine(Coroutine_LevelFail_Exit());
        }
    }

    /// <summary>
    /// Rechecks the gem balance against the same cost of 5. If it is short, the gem shop prompt is
    /// shown; otherwise the arena restart flags are set, marked as paid with gems, and the panel
    /// exits.
    /// </summary>
    private void OnUseGem_InstedStamina_Arena()
    {
		if (Player_Info.instance.Gem < 5)
		{
			// 보석상점 열기 
			PanelRoot.Show<UIPanel_Message_YesNo>().
				ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),
				OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

        StartLevel_Info.visitUesr_no = 0;
        StartLevel_Info.arenaMode = false;
        StartLevel_Info.arenaRestart = true;
        StartLevel_Info.arenaRestart_ByGem = true;

        StartCoroutine(Coroutine_LevelFail_Exit());
    }

	/// <summary>
	/// Monster arena version of the gem-paid restart: 5 gems are required, and it sets
	/// monsterArenaRestart together with the ByGem flag before exiting.
	/// </summary>
	private void OnUseGem_InstedStamina_MonsterArena()
	{
		if (Player_Info.instance.Gem < 5)
		{
			// 보석상점 열기 
			PanelRoot.Show<UIPanel_Message_YesNo>().
				ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),
				OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

        StartLevel_Info.visitUesr_no = 0;
		StartLevel_Info.monsterArenaMode = false;
		StartLevel_Info.monsterArenaRestart = true;
		StartLevel_Info.monsterArenaRestart_ByGem = true;

		StartCoroutine(Coroutine_LevelFail_Exit());
	}

    /// <summary>
    /// Callback for the yes button of the gem-shortage prompts.
    /// </summary>
    private void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// Clears both arena restart flags and the visit target so the next screen does not restart or
    /// visit, then exits.
    /// </summary>
    private void OnClick_Button_Exit()
    {
        if (!UITouchBlocker.TryLock(0.4f)) return;

        StartLevel_Info.arenaRestart = false;
		StartLevel_Info.monsterArenaRestart = false;
        StartLevel_Info.visitUesr_no = 0;
        StartCoroutine(Coroutine_LevelFail_Exit());
    }

    /// <summary>
    /// Clears only the arena restart flag and the visit target; the monster arena restart flag is
    /// left as it was.
    /// </summary>
    private void Message_Confirm()
    {
        StartLevel_Info.arenaRestart = false;
        StartLevel_Info.visitUesr_no = 0;
        StartCoroutine(Coroutine_LevelFail_Exit());
    }

    #endregion + Coroutine +
}
