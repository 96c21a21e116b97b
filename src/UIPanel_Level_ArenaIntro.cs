/*
 * Plays the pre-battle versus intro as one coroutine started from Start. It hides the game UI and
 * waits for the player panel to report started. It then reveals the party name and runs the
 * player's entry, leader, start and team deck skills, splits the screen with the sub camera for
 * the enemy leader's matching sequence, and merges the views back. Finally it shows GO and
 * crossfades this panel out while the game UI fades in. Each cast is followed by polling the
 * avatar's state name every frame so the steps run one after another, the public mode flags pick
 * the skill ids and buffs, and isDone reports completion.
 */
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Level/LevelArenaIntroPanel", "Anchor_Center")]
public class UIPanel_Level_ArenaIntro : MonoBehaviour
{
    public UISprite backgorundSprite;
    public UISprite vsSprite;
    public UISprite goSprite;

    public UILabel partyNameLabel;
    public UILabel enemyNameLabel;

    public UISprite partyBackground;
    public UISprite partyBackground_bar;
    public UISprite enemyBackground;
    public UISprite enemyBackground_bar;

    public UILabel label_user_buff;
    public UILabel label_enemy_buff;

    /// <summary>
    /// Pauses in seconds between stages, serialized so each prefab instance can tune them in the
    /// inspector.
    /// </summary>
    [SerializeField]
    private float waitAfterPartyName = 0.3f;
    [SerializeField]
    private float waitAfterVS = 0.3f;
    [SerializeField]
    private float waitAfterEnemyName = 1.0f;
    [SerializeField]
    private float waitAfterGO = 1.0f;

    private Vector3 partyNameLeft = new Vector3();
    private Vector3 enemyNameRight = new Vector3();

    /// <summary>
    /// Set true just before the final crossfade, so a caller polling it resumes while the panel is
    /// still fading out and before it is hidden.
    /// </summary>
    public bool isDone
    { get; private set; }

    /// <summary>
    /// Mode flags read by the coroutine when it reaches each branch; for the entry skill isArenaNet
    /// wins over isGuildBattle, which wins over isArena, while isArena separately turns on the buff
    /// labels and buff casts for both sides.
    /// </summary>
    public bool isArenaNet
    { get; set; }

    public bool isArena
    { get; set; }

    public bool isGuildBattle
    { get; set; }

    /// <summary>
    /// Registering with PanelRoot is what lets the coroutine's final PanelRoot.Hide call find this
    /// instance.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register<UIPanel_Level_ArenaIntro>(this);

        partyNameLeft = partyNameLabel.transform.localPosition;
        enemyNameRight = enemyNameLabel.transform.localPosition;
    }

    void Start()
    {
        StartCoroutine(Coroutine_LevelArenaIntro());
    }

    /// <summary>
    /// Drops the inspector references when the panel is destroyed.
    /// </summary>
    void OnDestroy()
    {
        backgorundSprite = null;
        vsSprite = null;
        goSprite = null;

        partyNameLabel = null;
        enemyNameLabel = null;

        partyBackground = null;
        enemyBackground = null;
        label_user_buff = null;
        label_enemy_buff = null;
        partyBackground_bar = null;
        enemyBackground_bar = null;
    }

    IEnumerator Coroutine_LevelArenaIntro()
    {
        isDone = false;

        // Game UI stays invisible for the whole intro and is only brought back by the closing
        // crossfade loop.
        SceneState_Level.instance.mainPanel.SetAlpha_GameUI(0.0f);
        UIPanel panel = GetComponent<UIPanel>();
        panel.alpha = 1.0f;
        // The panel's collider stays enabled until isDone is set near the end.
        collider.enabled = true;

        partyNameLabel.gameObject.SetActive(false);
        enemyNameLabel.gameObject.SetActive(false);
        backgorundSprite.gameObject.SetActive(false);
        vsSprite.gameObject.SetActive(false);
        goSprite.gameObject.SetActive(false);

        partyNameLabel.text = StartLevel_Info.playerNickName;
        enemyNameLabel.text = StartLevel_Info.enemyNickName;

        label_user_buff.gameObject.SetActive(false);
        label_enemy_buff.gameObject.SetActive(false);

        // Backgrounds start fully transparent so the following fade loops bring them in from zero.
        partyBackground.alpha = 0.0f;
        partyBackground_bar.alpha = 0.0f;
        enemyBackground.alpha = 0.0f;
        enemyBackground_bar.alpha = 0.0f;

        // Nothing is animated or cast until the player panel reports started; this is polled once
        // per frame.
        while (!SceneState_Level.instance.mainPanel.playerPanel.isStarted)
        {
            yield return new WaitForEndOfFrame();
        }


        // Each factor yielded by Loops.SinFactor is written to both party backgrounds, one step
        // per frame.
        foreach (float factor in Loops.SinFactor(0.3f, 1.0f))
        {
            partyBackground.alpha = factor;
            partyBackground_bar.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        AudioManager.instance.PlayOneShot(2, "partyname");
        partyNameLabel.gameObject.SetActive(true);
        // In arena mode the player's buff id is looked up in Table_Skill_Info and the record's
        // Name is shown under the party name.
        if (isArena == true)
        {
            label_user_buff.gameObject.SetActive(true);
            Record_Skill_Info  PlayerBuffname = (Record_Skill_Info)GameDatabase.FindRecord("Table_Skill_Info", Player_Info.instance.player_buff);
            label_user_buff.text = PlayerBuffname.Name;
        }
        // ScaleFrom animates from the given scale back to the current one; with a local scale of
        // (1,1,1) the label starts at (81,81,1) and bounces down to (1,1,1) over 0.5 seconds.
        iTween.ScaleFrom(partyNameLabel.gameObject, 
						 iTween.Hash("time", 0.5f, 
						             "scale", new Vector3(partyNameLabel.transform.localScale.x + 80.0f, partyNameLabel.transform.localScale.y + 80.0f, partyNameLabel.transform.localScale.z), 
                                     "easetype", iTween.EaseType.easeOutBounce));

        yield return new WaitForSeconds(0.2f);

        // The net player's entry skill goes through Avatar_NetPlayer.LocalCastSkill; other modes
        // use CastSkill with a fixed id, except arena, whose id comes from the ArenaBaseBuffIndex
        // console value.
        if (isArenaNet == true)
        {
            (AvatarManager.instance.avatarPlayer as Avatar_NetPlayer).LocalCastSkill(2003, AvatarManager.instance.avatarPlayer);
        }
        else if (isGuildBattle == true)
        {
            AvatarManager.instance.avatarPlayer.CastSkill(2000, AvatarManager.instance.avatarPlayer);
        }
        else if (isArena == true)
        {
            AvatarManager.instance.avatarPlayer.CastSkill((int)ConsoleValue.Find("ArenaBaseBuffIndex"), AvatarManager.instance.avatarPlayer);
        }
        else
        {
            AvatarManager.instance.avatarPlayer.CastSkill(2000, AvatarManager.instance.avatarPlayer);
        }
        
        // State is compared by its string name, so the loop ends only when the state's ToString is
        // exactly "Idle".
        while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() != "Idle")
            yield return new WaitForEndOfFrame();

        AvatarManager.instance.avatarPlayer.CastSkill(Avatar.eSkillSlot.LeaderSkill);
        while (AvatarManager.instance.avatarPlayer.stateCurrent.ToString() != "Idle")
        {
            yield return new WaitForEndOfFrame();
        }

        // Start skills are copied into plain ints because CreateSpawnSkillEffect takes a
        // List<int>.
        List<int> listStartSkill = new List<int>();
        foreach (SecureInt index in StartLevel_Info.startSkillList)
        {
            listStartSkill.Add(index);
        }

        // Both branches create the spawn effect; arena additionally casts the player's buff on
        // itself without waiting for Idle afterwards.
        if (isArena == true)
        {

            AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);
            AvatarManager.instance.avatarPlayer.CastSkill(Player_Info.instance.player_buff, AvatarManager.instance.avatarPlayer);
        }
        else
        {
            AvatarManager.instance.avatarPlayer.formula.CreateSpawnSkillEffect(listStartSkill);
        }

        // Each team deck skill is cast in order, and the wait only lasts while the state name is
        // "Skill", so a cast that leaves any other state does not block the next one.
        if (AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
        {
            foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarPlayer.formula.currentStatus.playHeroInfo.teamDeckSkills)
            {
                if (isArenaNet == true)
                {
                    (AvatarManager.instance.avatarPlayer as Avatar_NetPlayer).LocalCastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
                }
                else
                {
                    AvatarManager.instance.avatarPlayer.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarPlayer);
                    Debug.Log("====================== +  : " + teamDeckSkill.Value);
                }
                                
                while(AvatarManager.instance.avatarPlayer.stateCurrent.ToString() == "Skill")
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }
        yield return new WaitForSeconds(waitAfterPartyName);

        backgorundSprite.gameObject.SetActive(true);
        Vector3 backgroundScale = backgorundSprite.transform.localScale;
        // Only the width is stretched to 1280 over 0.2 seconds; y and z keep their current values.
        backgroundScale.x = 1280.0f;
        iTween.ScaleTo(backgorundSprite.gameObject, iTween.Hash("scale", backgroundScale, "time", 0.2f));

        AudioManager.instance.PlayOneShot(2, "vs");
        vsSprite.gameObject.SetActive(true);
        // The VS sprite is punched by 5% of its current scale for 0.3 seconds.
        iTween.PunchScale(vsSprite.gameObject, vsSprite.transform.localScale * 0.05f, 0.3f);
        yield return new WaitForSeconds(waitAfterVS);

        // The sub camera is activated and both viewports slide; at factor 1 the main camera covers
        // x 0 to 0.5 and the sub camera x 0.5 to 1.
        SceneState_Level.instance.subCameraController.gameObject.SetActive(true);
        foreach (float factor in Loops.SinFactor(0.5f, 1.0f))
        {
            SceneState_Level.instance.mainCameraController.SetViewPortRect(Rect.MinMaxRect(0.0f, 0.0f, 1.0f - 0.5f * factor, 1.0f));
            SceneState_Level.instance.subCameraController.SetViewPortRect(Rect.MinMaxRect(1.0f - 0.5f * factor, 0.0f, 1.0f, 1.0f));
            yield return new WaitForEndOfFrame();
        }

        foreach (float factor in Loops.SinFactor(0.3f, 1.0f))
        {
            enemyBackground.alpha = factor;
            enemyBackground_bar.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        AudioManager.instance.PlayOneShot(2, "enemyname");
        enemyNameLabel.gameObject.SetActive(true);

        // Same buff label lookup as for the party, using enemy_buff.
        if (isArena == true)
        {
            label_enemy_buff.gameObject.SetActive(true);
            Record_Skill_Info EnemyBuffname = (Record_Skill_Info)GameDatabase.FindRecord("Table_Skill_Info", Player_Info.instance.enemy_buff);
            label_enemy_buff.text = EnemyBuffname.Name;
        }

        iTween.ScaleFrom(enemyNameLabel.gameObject,
                         iTween.Hash("time", 0.5f, 
						             "scale", new Vector3(enemyNameLabel.transform.localScale.x + 80.0f, enemyNameLabel.transform.localScale.y + 80.0f, enemyNameLabel.transform.localScale.z), 
                                     "easetype", iTween.EaseType.easeOutBounce));
		
        yield return new WaitForSeconds(0.2f);

        // Unlike the player side, arena has no entry id of its own here, so a plain arena match
        // uses 2000.
        if (isArenaNet == true)
        {
            (AvatarManager.instance.avatarEnemyLeader as Avatar_NetUnit).LocalCastSkill(2003, AvatarManager.instance.avatarEnemyLeader);
        }
        else if (isGuildBattle == true)
        {
            AvatarManager.instance.avatarEnemyLeader.CastSkill(2002, AvatarManager.instance.avatarEnemyLeader);
        }
        else
        {
            AvatarManager.instance.avatarEnemyLeader.CastSkill(2000, AvatarManager.instance.avatarEnemyLeader);
        }

        while (AvatarManager.instance.avatarEnemyLeader.stateCurrent.ToString() != "Idle")
            yield return new WaitForEndOfFrame();

        
        // The enemy's arena buff is cast after its entry skill has returned to Idle, and the next
        // wait lets it finish before the leader skill.
        if (isArena == true)
        {
            AvatarManager.instance.avatarEnemyLeader.CastSkill(Player_Info.instance.enemy_buff, AvatarManager.instance.avatarEnemyLeader);
        }
        while (AvatarManager.instance.avatarEnemyLeader.stateCurrent.ToString() != "Idle")
            yield return new WaitForEndOfFrame();

        AvatarManager.instance.avatarEnemyLeader.CastSkill(Avatar.eSkillSlot.LeaderSkill);
        while (AvatarManager.instance.avatarEnemyLeader.stateCurrent.ToString() != "Idle")
        {
            yield return new WaitForEndOfFrame();
        }


        // Enemy team deck skills follow the same rule as the player's: each waits only while the
        // state name is "Skill".
        if (AvatarManager.instance.avatarEnemyLeader.formula.currentStatus.playHeroInfo.teamDeckSkills != null)
        {
            foreach (SecureInt teamDeckSkill in AvatarManager.instance.avatarEnemyLeader.formula.currentStatus.playHeroInfo.teamDeckSkills)
            {
                if (isArenaNet == true)
                {
                    (AvatarManager.instance.avatarEnemyLeader as Avatar_NetUnit).LocalCastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarEnemyLeader);
                }
                else
                {
                    AvatarManager.instance.avatarEnemyLeader.CastSkill(teamDeckSkill.Value, AvatarManager.instance.avatarEnemyLeader);
                }
                while (AvatarManager.instance.avatarEnemyLeader.stateCurrent.ToString() == "Skill")
                {
                    yield return new WaitForEndOfFrame();
                }
            }
        }

        yield return new WaitForSeconds(waitAfterEnemyName);

        // Viewports slide back; at factor 1 the main camera covers x 0 to 1 and the sub camera
        // only 0.99 to 1, after which the sub camera is turned off.
        foreach (float factor in Loops.SinFactor(0.3f, 1.0f))
        {
            SceneState_Level.instance.mainCameraController.SetViewPortRect(Rect.MinMaxRect(0.0f, 0.0f, 0.5f + 0.5f * factor, 1.0f));
            SceneState_Level.instance.subCameraController.SetViewPortRect(Rect.MinMaxRect(0.49f + 0.5f * factor, 0.0f, 1.0f, 1.0f));
            yield return new WaitForEndOfFrame();
        }

        SceneState_Level.instance.subCameraController.gameObject.SetActive(false);

        AudioManager.instance.PlayOneShot(2, "go");
        // VS is swapped for GO, which shakes by 0.05 on x and y for 0.5 seconds.
        vsSprite.gameObject.SetActive(false);
        goSprite.gameObject.SetActive(true);
        iTween.ShakePosition(goSprite.gameObject, new Vector3(0.05f, 0.05f, 0.0f), 0.5f);

        yield return new WaitForSeconds(waitAfterGO);

        isDone = true;
        collider.enabled = false;

        // Crossfade: this panel's alpha goes to 1 minus factor while the game UI alpha takes the
        // factor itself.
        foreach (float factor in Loops.SinFactor(0.5f, 1.0f))
        {
            panel.alpha = 1.0f - factor;
            SceneState_Level.instance.mainPanel.SetAlpha_GameUI(factor);
            yield return new WaitForEndOfFrame();
        }

		// Removes the panel through PanelRoot once the crossfade has finished.
		PanelRoot.Hide<UIPanel_Level_ArenaIntro>();
    }
}
