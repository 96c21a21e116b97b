using UnityEngine;
using System.Collections.Generic;
using Swift.Infra.Network.Packet;
using SwiftProxy.Protocol;

/// <summary>
/// The local player's unit in an arena net match. It owns the marionettes it summons (numbered by
/// GetUniqueMarionetteNo) and is the one side that reports to the match what happens on this
/// side: spawns, knockbacks, combo attacks and skills of its marionettes, and the formula effects
/// made on itself, its marionettes and the units it controls. The reports wait in
/// pendingReports, oldest first, and go to the match (to the other side) each frame; the other
/// side plays a formula effect's report on its unit of that user number (ApplyReport).
/// </summary>
public class Avatar_NetPlayer : Avatar_NetUnit
{
	public enum eReport
	{
		MarionetteSpawn,
		MarionetteSpawnByRemote,
		UnitKnockback,
		MarionetteComboAttackStart,
		MarionetteCastSkillStart,
		MarionetteDoneSkill,
		CreateFormulaEffect,
		RestartFormulaEffect,
		FormulaEvent,
	}

	/// <summary>
	/// One report: who it is about (a user number), what it is, and its values.
	/// </summary>
	public class Report
	{
		public eReport type;
		public long userNo;
		public long targetUserNo;
		public int index;
		public int level;
		public Avatar.eGroup group;
		public Vector3 position;
		public Quaternion rotation;
		public string name;
		public Action_Info actionInfo;
		public NetFormula_Effect formulaEffect;
		public List<int> skillList;
	}

	public readonly Queue<Report> pendingReports = new Queue<Report>();

	protected Dictionary<long, Avatar_NetMarionette> m_dictionaryMarionette = new Dictionary<long, Avatar_NetMarionette>();

	private static long s_lLastMarionetteNo = 0;

	/// <summary>
	/// This side's own player: the units it controls are the locally controlled ones.
	/// </summary>
	public override void InitializeAvatar()
	{
		base.InitializeAvatar();
		LocalControlNetUnit = true;
	}

	public override void Update()
	{
		base.Update();
		SendReports();
	}

	/// <summary>
	/// Each waiting report as a broadcast to the other side: sender, type, user number, target,
	/// index, and a formula effect's sync id, life time, value and critical flag.
	/// </summary>
	private void SendReports()
	{
		SwiftProxy.Entity<LevelArenaNetReceiver_Swift> entity = Swift.Infra.Manager.INSTANCE.Entity;
		while (pendingReports.Count > 0)
		{
			Report report = pendingReports.Dequeue();
			if (null == entity) continue;
			NetFormula_Effect effect = report.formulaEffect;
			Writer writer = new Writer(Code.Play.NN_BroadcastExceptMe);
			writer.Write(entity.UserId);
			writer.Write((byte)report.type);
			writer.Write(report.userNo);
			writer.Write(report.targetUserNo);
			writer.Write(report.index);
			writer.Write(null == effect ? 0 : (int)effect.effectInfo.NetworkSyncID);
			writer.Write(null == effect ? 0f : effect.lifeTime);
			writer.Write(null == effect ? 0f : effect.eventValue);
			writer.Write(null != effect && effect.isCritical);
			entity.Post(writer);
		}
	}

	/// <summary>
	/// A report of the other side: its formula effect, cast by the sender's unit, is played on the
	/// unit of the reported user number here (this side's own player when the sender hit it).
	/// </summary>
	public static void ApplyReport(Reader reader)
	{
		long senderUserNo, userNo, targetUserNo;
		byte type;
		int index, effectSyncId;
		float lifeTime, value;
		bool critical;
		reader.Read(out senderUserNo);
		reader.Read(out type);
		reader.Read(out userNo);
		reader.Read(out targetUserNo);
		reader.Read(out index);
		reader.Read(out effectSyncId);
		reader.Read(out lifeTime);
		reader.Read(out value);
		reader.Read(out critical);

		Avatar_Net target = FindNetAvatar(userNo);
		Avatar_Net caster = FindNetAvatar(senderUserNo);
		Effect_Info effectInfo = 0 == effectSyncId ? null : TableLoading.GetNetworkSyncEffectInfo(effectSyncId);
		if (null == target || null == caster || null == effectInfo || null == target.netFormula) return;

		switch ((eReport)type)
		{
		case eReport.CreateFormulaEffect:
		case eReport.RestartFormulaEffect:
			target.netFormula.Net_CreateFormula_Effect(effectInfo, Formula.DefaultDamageDeadSkillIndex, caster, lifeTime, value, critical);
			break;
		case eReport.FormulaEvent:
			NetFormula_Effect.OnNetFormula_Event(target.formula, effectInfo, Formula.DefaultDamageDeadSkillIndex, caster, value, critical);
			break;
		}
	}

	/// <summary>
	/// Marionettes are numbered below zero, apart from every user number.
	/// </summary>
	public static long GetUniqueMarionetteNo()
	{
		return --s_lLastMarionetteNo;
	}

	public void RegistMarionette(Avatar_NetMarionette i_marionette)
	{
		if (null == i_marionette) return;
		m_dictionaryMarionette[(long)i_marionette.user_no] = i_marionette;
	}

	public void UnregisterMarionette(long i_lUserNo)
	{
		m_dictionaryMarionette.Remove(i_lUserNo);
	}

	private Report Post(eReport i_eType, long i_lUserNo)
	{
		Report report = new Report();
		report.type = i_eType;
		report.userNo = i_lUserNo;
		pendingReports.Enqueue(report);
		return report;
	}

	private Report Post(eReport i_eType, long i_lUserNo, Transform i_transform)
	{
		Report report = Post(i_eType, i_lUserNo);
		report.position = i_transform.position;
		report.rotation = i_transform.rotation;
		return report;
	}

	//------------------------------------------------------------------------------------------
	// Marionettes
	//------------------------------------------------------------------------------------------
	public void NetSpawn_Marionette(long i_lUserNo, int i_iHeroIndex, int i_iLevel, Avatar.eGroup i_eGroup, Transform i_transform, List<int> i_spawnSkillList)
	{
		Report report = Post(eReport.MarionetteSpawn, i_lUserNo, i_transform);
		report.index = i_iHeroIndex;
		report.level = i_iLevel;
		report.group = i_eGroup;
		report.skillList = i_spawnSkillList;
	}

	public void NetSpawn_MarionetteByRemoteSpawn(long i_lUserNo, string i_stringRemoteName, Avatar.eGroup i_eGroup, Transform i_transform)
	{
		Report report = Post(eReport.MarionetteSpawnByRemote, i_lUserNo, i_transform);
		report.name = i_stringRemoteName;
		report.group = i_eGroup;
	}

	public void UnitKnockback(long i_lUserNo, Action_Info i_knockbackInfo, Vector3 i_vPredictedPosition)
	{
		Report report = Post(eReport.UnitKnockback, i_lUserNo);
		report.actionInfo = i_knockbackInfo;
		report.position = i_vPredictedPosition;
	}

	public void MarionetteComboAttackStart(long i_lUserNo, long i_lTargetUserNo, Transform i_transform, int i_iComboAttackIndex)
	{
		Report report = Post(eReport.MarionetteComboAttackStart, i_lUserNo, i_transform);
		report.targetUserNo = i_lTargetUserNo;
		report.index = i_iComboAttackIndex;
	}

	public void MarionetteCastSkillStart(long i_lUserNo, Transform i_transform, int i_iSkillIndex)
	{
		Post(eReport.MarionetteCastSkillStart, i_lUserNo, i_transform).index = i_iSkillIndex;
	}

	public void MarionetteDoneSkill(long i_lUserNo, int i_iSkillIndex)
	{
		Post(eReport.MarionetteDoneSkill, i_lUserNo).index = i_iSkillIndex;
	}

	//------------------------------------------------------------------------------------------
	// Formula effects, of this player, of its marionettes and of the units it controls
	//------------------------------------------------------------------------------------------
	public void CreatePlayerFormulaEffect(NetFormula_Effect i_effect) { CreateUnitFormulaEffect(i_effect, (long)user_no); }
	public void RestartPlayerFormulaEffect(NetFormula_Effect i_effect) { RestartUnitFormulaEffect(i_effect, (long)user_no); }
	public void PlayerFormulaEvent(NetFormula_Effect i_effect) { UnitFormulaEvent(i_effect, (long)user_no); }

	public void CreateMarionetteFormulaEffect(long i_lUserNo, NetFormula_Effect i_effect) { CreateUnitFormulaEffect(i_effect, i_lUserNo); }
	public void RestartMarionetteFormulaEffect(long i_lUserNo, NetFormula_Effect i_effect) { RestartUnitFormulaEffect(i_effect, i_lUserNo); }
	public void MarionetteFormulaEvent(long i_lUserNo, NetFormula_Effect i_effect) { UnitFormulaEvent(i_effect, i_lUserNo); }

	public void CreateUnitFormulaEffect(NetFormula_Effect i_effect, long i_lUserNo)
	{
		if (null == i_effect) return;
		Post(eReport.CreateFormulaEffect, i_lUserNo).formulaEffect = i_effect;
	}

	public void RestartUnitFormulaEffect(NetFormula_Effect i_effect, long i_lUserNo)
	{
		if (null == i_effect) return;
		Post(eReport.RestartFormulaEffect, i_lUserNo).formulaEffect = i_effect;
	}

	public void UnitFormulaEvent(NetFormula_Effect i_effect, long i_lUserNo)
	{
		if (null == i_effect) return;
		Post(eReport.FormulaEvent, i_lUserNo).formulaEffect = i_effect;
	}
}
