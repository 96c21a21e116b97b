/*
 * A locally controlled network avatar owned by a master player: it reports spawning, skills, combo
 * attacks, knockback and formula effects to that master, tagging each report with its user_no.
 * Each frame it checks for the master and has itself destroyed once the master is gone. It also
 * holds a reserved move destination that others can set and clear, and when destroyed it leaves an
 * effect behind and unregisters from the master.
 */
using UnityEngine;
using GameKernel;
using System.Collections.Generic;

public class Avatar_NetMarionette : Avatar_Net {
    #region public

    /// <summary>
    /// Set together with reservationDestination by MoveReservation and ResetReservateionPosition.
    /// </summary>
    public bool reservationFlag { get; protected set; }
	public Vector3 reservationDestination	{ get; protected set; }

    public Avatar_NetPlayer Master { get; set; }

    public override void InitializeAvatar()
    {
		base.InitializeAvatar();
		// Both initialisers mark the unit locally controlled and reserve its current position,
		// leaving reservationFlag unchanged.
		LocalControlNetUnit = true;
		reservationDestination = gameObject.transform.position;
    }

	public override void InitializeAvatar(Vector3 i_vPosition, Quaternion i_qLocalRotation)
	{
		base.InitializeAvatar(i_vPosition, i_qLocalRotation);
		LocalControlNetUnit = true;
		reservationDestination = gameObject.transform.position;
	}

    private void OnApplicationQuit()
    {
        // Lets OnDestroy skip the effect and unregistering while the application shuts down.
        applicationQuitEvent = true;
    }

    private void OnDestroy()
    {
		if ( applicationQuitEvent )
			return;
		
        // The effect copy goes under the level root at the avatar's position and rotation, so it
        // is not destroyed along with the avatar.
        if (null != fxOnDestroy && null != Level.instance && null != Level.instance.levelObjectRoot)
        {
            fxOnDestroy = Instantiate(fxOnDestroy) as GameObject;
            fxOnDestroy.gameObject.transform.parent = Level.instance.levelObjectRoot.transform;
            fxOnDestroy.transform.position = gameObject.transform.position;
            fxOnDestroy.transform.rotation = gameObject.transform.rotation;
        }

        if(Master != null) 
            //레벨이 바뀌면서 모든 avatarmanager 의 리스트가 초기화 되면서 불림
            //순서에 의해 avatar_net 에서 호출한 DestroyAvatar 를 처리안해주지만 여기서 파괴됨.
            //Net 으로 파괴 되는건 맞지만 비정상적으로 파괴되는거라 그때 unregist 하면 에러...
            Master.UnregisterMarionette(user_no);

        //GameObject destroy는 AvatarManager에서 처리
    }

    public override void Update()
    {
        base.Update();

        // Checked every frame, after the base update.
        CheckValidMarionette();
    }

    public void CompleteSpawn(Avatar.eGroup group, List<int> spawnSkillList)
    {
        // Reports the hero record index, level, group, transform and skill list to the master
        // under this unit's user_no.
        Master.NetSpawn_Marionette(user_no, (int)formula.currentStatus.playHeroInfo.recordHeroInfo.Index, formula.currentStatus.level, group, transform, spawnSkillList);
    }

	public void CompleteSpawnByRemoteSpawn(Avatar.eGroup group, string remoteName)
	{
		Master.NetSpawn_MarionetteByRemoteSpawn(user_no, remoteName, group, transform);
	}

    private void CheckValidMarionette()
    {
        // A marionette without a master is handed to AvatarManager for destruction.
        if (Master == null)
        {
            AvatarManager.instance.DestroyAvatar(gameObject);
        }
    }

    public void ResetReservateionPosition()
	{
		// Reset puts the destination at the world origin, not at the current position as
		// initialisation does.
		reservationFlag = false;
		reservationDestination = Vector3.zero;
	}

    public void MoveReservation(Vector3 destination)
	{
		reservationFlag = true;
		reservationDestination = destination;
	}

    public void UnitKnockback(Action_Info knockbackInfo, Vector3 predictedPosition)
    {
        // Each forwarding method below returns quietly when there is no master or its object
        // reports destroyed, and passes user_no so the master can tell its marionettes apart.
        if( Master == null || Master.gameObject.IsDestroyed()) return;

        Master.UnitKnockback(user_no, knockbackInfo, predictedPosition);
    }

	public void ComboAttackStart(int comboAttackIndex, long target_user_no)
	{
        if (Master == null || Master.gameObject.IsDestroyed()) return;

        // The target is identified by its user number; this unit's transform goes along with the
        // combo index.
        Master.MarionetteComboAttackStart(user_no, target_user_no, gameObject.transform, comboAttackIndex);
	}

    /// <summary>
    /// Master의 MarionetteCastSkillStart를 호출함.
    /// </summary>
	public void CastSkillStart(int skillIndex)
	{
        if (Master == null || Master.gameObject.IsDestroyed()) return;

        Master.MarionetteCastSkillStart(user_no, gameObject.transform, skillIndex);
	}

	public void DoneSkill(int skillIndex)
	{
        if (Master == null || Master.gameObject.IsDestroyed()) return;

        // Reports the end of a skill by its index.
        Master.MarionetteDoneSkill(user_no, skillIndex);
	}

	public void CreateMarionetteFormulaEffect(NetFormula_Effect effect)
	{
        if (Master == null || Master.gameObject.IsDestroyed()) return;

        // Effect creation, restart and events go to the master with this unit's user_no.
        Master.CreateMarionetteFormulaEffect(user_no, effect);
	}

	public void RestartMarionetteFormulaEffect(NetFormula_Effect effect)
	{
        if (Master == null || Master.gameObject.IsDestroyed()) return;

        Master.RestartMarionetteFormulaEffect(user_no, effect);
	}

    public void MarionetteFormulaEvent(NetFormula_Effect effect)
    {
        if (Master == null || Master.gameObject.IsDestroyed()) return;

        Master.MarionetteFormulaEvent(user_no, effect);
    }
    #endregion
}
