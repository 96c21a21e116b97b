/*
 * Turns action descriptions into gameplay results. Each activation spawns the action's fx, may hit
 * level objects, picks target avatars, applies effect lists and damage to them, spawns remotes and
 * then runs nested actions recursively. The single-player, local and remote-sourced variants share
 * TargetSelect and Effect_Activate, while the networked variants use NetPlayTargetSelect and
 * NetActivateEffectsToTarget instead. Searches reconfigure shared selector and comparer objects on
 * GameObjectFacade just before collecting, so each search sets those objects up again rather than
 * owning its own. Each target goes through the same order: boss damage bonus, then combo-attack
 * block, then effects followed by either a super-armor reaction or the action's own hit reaction.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has only static methods and no fields. The state it touches lives on the avatars, on the
/// AvatarManager, FxManager and NetPlayManager instances, and on the GameObjectFacade selectors.
/// </summary>
public class FormulaManager {
    #region remote
    /// <summary>
    /// Spawns one remote for an action through AvatarManager. It does nothing when either info is
    /// null or when the remote is marked as relay, so relay remotes are never created by this path.
    /// </summary>
    public static void Remote_Activate(Avatar avatarCaster, Action_Info actionInfo, Remote_Info remoteInfo) {
        if (actionInfo == null || remoteInfo == null) {
            return;
        }
        if (remoteInfo.RelayRemote) {
            return;
        }

        // The fourth argument is passed as null, and the prefab name comes straight from the
        // remote info.
        AvatarManager.instance.CreateRemote(avatarCaster,
                                            actionInfo,
                                            remoteInfo,
                                            null,
                                            remoteInfo.PrefabName);
    }

    /// <summary>
    /// Works like Remote_Activate, with the same null and relay guards, but creates the remote
    /// through CreateNetRemote.
    /// </summary>
    public static void NetRemote_Activate(Avatar avatarCaster, Action_Info actionInfo, Remote_Info remoteInfo) {
        if (actionInfo == null || remoteInfo == null) {
            return;
        }
        if (remoteInfo.RelayRemote) {
            return;
        }

        AvatarManager.instance.CreateNetRemote(avatarCaster,
                                                actionInfo,
                                                remoteInfo,
                                                null,
                                                remoteInfo.PrefabName);
    }
    #endregion

    #region single mode
    /// <summary>
    /// Runs one action for a caster in single mode and returns the avatars it targeted, including
    /// those that were combo-blocked and took no damage. Nested actions in ActionList run
    /// recursively with the same caster, but their targets are not added to the returned list.
    /// </summary>
    public static List<Avatar> Action_Activate(Avatar i_avatarCaster, Action_Info i_actionInfo) {
        // A null action logs and returns a new empty list, so callers can iterate the result
        // without a null check. A null nested action also ends here.
        if (i_actionInfo == null) {
            Debug.Log("ActionInfo is null");
            return new List<Avatar>();
        }

        // Fx
        FxManager.instance.CreateFx(i_actionInfo.FxName, i_avatarCaster.transform, Vector3.zero);

        // HitLevelObject
        if (i_actionInfo.IsHitLevelObject) {
            // Level objects are hit before avatar targets are chosen, using the same select type,
            // radius and angle as the avatar search.
            OnHit_LevelObject(i_avatarCaster, i_actionInfo);
        }

        // TargetSelect
        List<Avatar> targetAvatarList = TargetSelect(i_avatarCaster, i_actionInfo);

        // Effect
        for (int ii = 0; ii < targetAvatarList.Count; ++ii) {
            Avatar targetAvatar = targetAvatarList[ii];
            // The boss bonus is attached before the combo-block check below, so a boss that blocks
            // the combo still receives the bossdamage_add effect.
            if (AvatarManager.instance.IsBoss(targetAvatar)) {
                if (i_avatarCaster.formula.currentStatus.IsBossDamageAdd()) {
                    Effect_Info effectAdd = new Effect_Info();
                    effectAdd.Type = Effect_Info.eType.active;
                    effectAdd.SrcFormula = Effect_Info.eFormula.caster;
                    effectAdd.SrcValueName = Formula.eValue.srcvalue;
                    // The caster's bossDamageValue is cast to float and then to
                    // GameKernel.SecureFloat to fill the effect's source value.
                    effectAdd.SrcValue = (GameKernel.SecureFloat)(float)i_avatarCaster.formula.currentStatus.bossDamageValue;
                    effectAdd.SrcValue_Max_Rate = -1f;
                    effectAdd.SrcValue_Min_Rate = -1f;
                    effectAdd.DestFormula = Effect_Info.eFormula.target;
                    effectAdd.DestValueName = Formula.eValue.bossdamage_add;
                    // Each kind of effect built here has its own fixed sync ID: 2147483591 for the
                    // boss bonus, 2147483592 for combo block and 2147483587 for the knockback
                    // block.
                    effectAdd.NetworkSyncID = (GameKernel.SecureInt)2147483591;

                    targetAvatar.formula.CreateFormula_Effect(effectAdd, 0, i_avatarCaster);
                }
            }

            // Combo blocking applies only when the caster reports a combo attack for this action's
            // LookAt.
            if (i_avatarCaster.IsComboAttack(i_actionInfo.LookAt)) {
                if (targetAvatar.formula.currentStatus.IsComboAttackBlock()) {
                    // The block is handled differently by target type. Plain avatars flash and
                    // show HUD text locally, while Avatar_Net targets get a zero-valued effect
                    // instead.
                    Avatar_Net targetNetAvatar = targetAvatar as Avatar_Net;
                    if (targetNetAvatar == null) {
                        if (null != targetAvatar.shaderColorPropertyHit) {
                            targetAvatar.shaderColorPropertyHit.Activate();
                        }
                        if (GameOption.EnableHud) {
                            // The HUD text appears only when GameOption.EnableHud is set; the
                            // shader flash above does not depend on that option.
                            UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", targetAvatar.figure.targetingPivotTransform, targetAvatar.height, LocaleString.Find("Level.FormulaStatus.ComboAttackBlock"), Color.yellow);
                        }
                    } else {

                        // Builds a zero-source effect aimed at the target's comboattackblock_rate,
                        // created with skill index 0 and the caster as source.
                        Effect_Info effect = new Effect_Info();
                        effect.Type = Effect_Info.eType.active;
                        effect.SrcFormula = Effect_Info.eFormula.caster;
                        effect.SrcValueName = Formula.eValue.srcvalue;
                        effect.SrcValue = 0f;
                        effect.SrcValue_Max_Rate = -1f;
                        effect.SrcValue_Min_Rate = -1f;
                        effect.DestFormula = Effect_Info.eFormula.target;
                        effect.DestValueName = Formula.eValue.comboattackblock_rate;
                        effect.NetworkSyncID = (GameKernel.SecureInt)2147483592;

                        targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);
                    }
                    // A combo-blocked target is skipped entirely: it gets no effect list, no
                    // super-armor check and no damage call.
                    continue;
                }
            }

            // Inside Effect_Activate, this flag is written onto every Effect_Info in the action's
            // effect list.
            bool isSkillAttack = false;
            if (i_avatarCaster.IsSkillAttack(i_actionInfo.LookAt)) { isSkillAttack = true; }

            // Damage follows only if Effect_Activate returns true. That value reflects the last
            // effect in the list, or is true when the list is empty.
            if (Effect_Activate(i_avatarCaster, targetAvatar, i_actionInfo, i_actionInfo.EffectList, isSkillAttack)) {
                // SuperArmor
                if (targetAvatar.formula.IsSuperArmor((int)i_actionInfo.HitSkillIndex) ||
             targetAvatar.formula.currentStatus.IsFighterActionBlock((int)i_actionInfo.HitSkillIndex)) {

                    // When the target has super armor or a fighter action block for this
                    // HitSkillIndex, the action's hit reaction is replaced. A zero-valued
                    // knockbackActionBlock effect is attached, and the target takes the fixed
                    // "DamageLow" reaction with index 400000010.
                    Effect_Info effect = new Effect_Info();
                    effect.Type = Effect_Info.eType.active;
                    effect.SrcFormula = Effect_Info.eFormula.caster;
                    effect.SrcValueName = Formula.eValue.srcvalue;
                    effect.SrcValue = 0f;
                    effect.SrcValue_Max_Rate = -1f;
                    effect.SrcValue_Min_Rate = -1f;
                    effect.DestFormula = Effect_Info.eFormula.target;
                    effect.DestValueName = Formula.eValue.knockbackActionBlock;
                    effect.NetworkSyncID = (GameKernel.SecureInt)2147483587;

                    targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);

                    targetAvatar.Damage("DamageLow", 400000010, i_avatarCaster);
                }
                else {
                    // Without super armor or a block, the target receives the action's own hit
                    // type and index.
                    targetAvatar.Damage(i_actionInfo.HitSkillType, (int)i_actionInfo.HitSkillIndex, i_avatarCaster);
                }
            }
        }

        // Remote
        for (int ii = 0; ii < i_actionInfo.RemoteList.Length; ++ii) {
            Remote_Info remoteInfo = i_actionInfo.RemoteList[ii];

            // Remotes flagged IgnoreActivateEvent are not spawned during activation.
            if (remoteInfo.IgnoreActivateEvent) {
                continue;
            }

            // Relay remotes are skipped here, as in Remote_Activate.
            if (remoteInfo.RelayRemote == false) {
                AvatarManager.instance.CreateRemote(i_avatarCaster,
                                                    i_actionInfo,
                                                    remoteInfo,
                                                    null,
                                                    remoteInfo.PrefabName);

            }
        }

        // Action List
        for (int ii = 0; ii < i_actionInfo.ActionList.Length; ++ii) {
            // Each nested action repeats the full sequence for itself: fx, level-object hits,
            // targeting, effects, remotes and its own nested actions.
            Action_Activate(i_avatarCaster, i_actionInfo.ActionList[ii]);
        }

        // This is the list produced by TargetSelect, so its size is already capped by
        // TargetSelectCount.
        return targetAvatarList;
    }

    /// <summary>
    /// Mirrors Action_Activate, but applies effects through each network avatar's netFormula via
    /// Local_Effect_Activate_For_Net. Nested actions recurse into this same local variant.
    /// </summary>
    public static List<Avatar> Local_Action_Activate(Avatar i_avatarCaster, Action_Info i_actionInfo) {
        if (i_actionInfo == null) {
            Debug.Log("ActionInfo is null");
            return new List<Avatar>();
        }

        // Fx
        FxManager.instance.CreateFx(i_actionInfo.FxName, i_avatarCaster.transform, Vector3.zero);

        // HitLevelObject
        if (i_actionInfo.IsHitLevelObject) {
            OnHit_LevelObject(i_avatarCaster, i_actionInfo);
        }

        // TargetSelect
        List<Avatar> targetAvatarList = TargetSelect(i_avatarCaster, i_actionInfo);

        // Effect
        for (int ii = 0; ii < targetAvatarList.Count; ++ii) {
            Avatar targetAvatar = targetAvatarList[ii];
            // The boss bonus and combo-block handling match Action_Activate and run for every
            // selected target, whether or not it is an Avatar_Net.
            if (AvatarManager.instance.IsBoss(targetAvatar)) {
                if (i_avatarCaster.formula.currentStatus.IsBossDamageAdd()) {
                    Effect_Info effectAdd = new Effect_Info();
                    effectAdd.Type = Effect_Info.eType.active;
                    effectAdd.SrcFormula = Effect_Info.eFormula.caster;
                    effectAdd.SrcValueName = Formula.eValue.srcvalue;
                    effectAdd.SrcValue = (GameKernel.SecureFloat)(float)i_avatarCaster.formula.currentStatus.bossDamageValue;
                    effectAdd.SrcValue_Max_Rate = -1f;
                    effectAdd.SrcValue_Min_Rate = -1f;
                    effectAdd.DestFormula = Effect_Info.eFormula.target;
                    effectAdd.DestValueName = Formula.eValue.bossdamage_add;
                    effectAdd.NetworkSyncID = (GameKernel.SecureInt)2147483591;

                    targetAvatar.formula.CreateFormula_Effect(effectAdd, 0, i_avatarCaster);
                }
            }

            if (i_avatarCaster.IsComboAttack(i_actionInfo.LookAt)) {
                if (targetAvatar.formula.currentStatus.IsComboAttackBlock()) {
                    Avatar_Net targetNetAvatar = targetAvatar as Avatar_Net;
                    if (targetNetAvatar == null) {
                        if (null != targetAvatar.shaderColorPropertyHit) {
                            targetAvatar.shaderColorPropertyHit.Activate();
                        }
                        if (GameOption.EnableHud) {
                            UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", targetAvatar.figure.targetingPivotTransform, targetAvatar.height, LocaleString.Find("Level.FormulaStatus.ComboAttackBlock"), Color.yellow);
                        }
                    } else {

                        Effect_Info effect = new Effect_Info();
                        effect.Type = Effect_Info.eType.active;
                        effect.SrcFormula = Effect_Info.eFormula.caster;
                        effect.SrcValueName = Formula.eValue.srcvalue;
                        effect.SrcValue = 0f;
                        effect.SrcValue_Max_Rate = -1f;
                        effect.SrcValue_Min_Rate = -1f;
                        effect.DestFormula = Effect_Info.eFormula.target;
                        effect.DestValueName = Formula.eValue.comboattackblock_rate;
                        effect.NetworkSyncID = (GameKernel.SecureInt)2147483592;

                        targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);
                    }
                    continue;
                }
            }

            bool isSkillAttack = false;
            if (i_avatarCaster.IsSkillAttack(i_actionInfo.LookAt)) { isSkillAttack = true; }

            // Only Avatar_Net targets reach the effect and damage step in this variant. Any other
            // selected target gets at most the boss bonus and combo-block handling above.
            if (targetAvatar is Avatar_Net)
            if (Local_Effect_Activate_For_Net(i_avatarCaster, targetAvatar as Avatar_Net, i_actionInfo, i_actionInfo.EffectList, isSkillAttack)) {
                // SuperArmor
                if (targetAvatar.formula.IsSuperArmor((int)i_actionInfo.HitSkillIndex) ||
                        targetAvatar.formula.currentStatus.IsFighterActionBlock((int)i_actionInfo.HitSkillIndex)) {
                    Effect_Info effect = new Effect_Info();
                    effect.Type = Effect_Info.eType.active;
                    effect.SrcFormula = Effect_Info.eFormula.caster;
                    effect.SrcValueName = Formula.eValue.srcvalue;
                    effect.SrcValue = 0f;
                    effect.SrcValue_Max_Rate = -1f;
                    effect.SrcValue_Min_Rate = -1f;
                    effect.DestFormula = Effect_Info.eFormula.target;
                    effect.DestValueName = Formula.eValue.knockbackActionBlock;
                    effect.NetworkSyncID = (GameKernel.SecureInt)2147483587;

                    targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);

                    // This is the same super-armor substitution as in Action_Activate. The check
                    // still reads targetAvatar.formula even though the effects went through
                    // netFormula.
                    targetAvatar.Damage("DamageLow", 400000010, i_avatarCaster);
                }
                else {
                    targetAvatar.Damage(i_actionInfo.HitSkillType, (int)i_actionInfo.HitSkillIndex, i_avatarCaster);
                }
            }
        }

        // Remote
        for (int ii = 0; ii < i_actionInfo.RemoteList.Length; ++ii) {
            Remote_Info remoteInfo = i_actionInfo.RemoteList[ii];

            if (remoteInfo.IgnoreActivateEvent) {
                continue;
            }

            if (remoteInfo.RelayRemote == false) {
                AvatarManager.instance.CreateRemote(i_avatarCaster,
                                                    i_actionInfo,
                                                    remoteInfo,
                                                    null,
                                                    remoteInfo.PrefabName);

            }
        }

        // Action List
        for (int ii = 0; ii < i_actionInfo.ActionList.Length; ++ii) {
            // Nested actions stay in the local variant, whereas Action_ActivateForRemote hands its
            // nested actions to Action_Activate.
            Local_Action_Activate(i_avatarCaster, i_actionInfo.ActionList[ii]);
        }


        return targetAvatarList;
    }
    #endregion

    #region for remote
    /// <summary>
    /// Runs an action on behalf of a remote. Targets and level objects are searched around
    /// i_remote, while fx, effects, damage and spawned remotes use the caster. i_remoteLookAt lets
    /// the remote's own LookAt count for the combo and skill checks alongside the action's LookAt.
    /// </summary>
    public static List<Avatar> Action_ActivateForRemote(Avatar i_remote, Avatar i_avatarCaster, Action_Info i_actionInfo, Action_Info.eLookAt i_remoteLookAt = Action_Info.eLookAt.none) {
        if (i_actionInfo == null) {
            Debug.Log("ActionInfo is null");
            return new List<Avatar>();
        }

        // Without a remote there is no search origin, so nothing runs and an empty list is
        // returned.
        if (null == i_remote) {
            return new List<Avatar>();
        }

        // A missing caster falls back to the remote itself, which then becomes the damage source
        // and the fx anchor.
        if (null == i_avatarCaster) {
            i_avatarCaster = i_remote;
        }

        // Fx
        FxManager.instance.CreateFx(i_actionInfo.FxName, i_avatarCaster.transform, Vector3.zero);

        // HitLevelObject
        if (i_actionInfo.IsHitLevelObject) {
            // Level-object hits start from the remote's position, not the caster's.
            OnHit_LevelObject(i_remote, i_actionInfo);
        }


        // TargetSelect
        List<Avatar> targetAvatarList = TargetSelect(i_remote, i_actionInfo);

        // Effect
        for (int ii = 0; ii < targetAvatarList.Count; ++ii) {
            Avatar targetAvatar = targetAvatarList[ii];
            if (AvatarManager.instance.IsBoss(targetAvatar)) {
                if (i_avatarCaster.formula.currentStatus.IsBossDamageAdd()) {
                    Effect_Info effectAdd = new Effect_Info();
                    effectAdd.Type = Effect_Info.eType.active;
                    effectAdd.SrcFormula = Effect_Info.eFormula.caster;
                    effectAdd.SrcValueName = Formula.eValue.srcvalue;
                    effectAdd.SrcValue = (GameKernel.SecureFloat)(float)i_avatarCaster.formula.currentStatus.bossDamageValue;
                    effectAdd.SrcValue_Max_Rate = -1f;
                    effectAdd.SrcValue_Min_Rate = -1f;
                    effectAdd.DestFormula = Effect_Info.eFormula.target;
                    effectAdd.DestValueName = Formula.eValue.bossdamage_add;
                    effectAdd.NetworkSyncID = (GameKernel.SecureInt)2147483591;

                    targetAvatar.formula.CreateFormula_Effect(effectAdd, 0, i_avatarCaster);
                }
            }

            // Either LookAt counting as a combo attack is enough to apply the block check.
            if (i_avatarCaster.IsComboAttack(i_actionInfo.LookAt) ||
                        i_avatarCaster.IsComboAttack(i_remoteLookAt)) {
                if (targetAvatar.formula.currentStatus.IsComboAttackBlock()) {
                    Avatar_Net targetNetAvatar = targetAvatar as Avatar_Net;
                    if (targetNetAvatar == null) {
                        if (null != targetAvatar.shaderColorPropertyHit) {
                            targetAvatar.shaderColorPropertyHit.Activate();
                        }
                        if (GameOption.EnableHud) {
                            UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", targetAvatar.figure.targetingPivotTransform, targetAvatar.height, LocaleString.Find("Level.FormulaStatus.ComboAttackBlock"), Color.yellow);
                        }
                    } else {

                        Effect_Info effect = new Effect_Info();
                        effect.Type = Effect_Info.eType.active;
                        effect.SrcFormula = Effect_Info.eFormula.caster;
                        effect.SrcValueName = Formula.eValue.srcvalue;
                        effect.SrcValue = 0f;
                        effect.SrcValue_Max_Rate = -1f;
                        effect.SrcValue_Min_Rate = -1f;
                        effect.DestFormula = Effect_Info.eFormula.target;
                        effect.DestValueName = Formula.eValue.comboattackblock_rate;
                        effect.NetworkSyncID = (GameKernel.SecureInt)2147483592;

                        targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);
                    }
                    continue;
                }
            }

            bool isSkillAttack = false;
            // The skill-attack flag passed into the effects uses the same either-or rule.
            if (i_avatarCaster.IsSkillAttack(i_actionInfo.LookAt) ||
                        i_avatarCaster.IsSkillAttack(i_remoteLookAt)) { isSkillAttack = true; }

            if (Effect_Activate(i_avatarCaster, targetAvatar, i_actionInfo, i_actionInfo.EffectList, isSkillAttack)) {
                // SuperArmor
                if (targetAvatar.formula.IsSuperArmor((int)i_actionInfo.HitSkillIndex) ||
                        targetAvatar.formula.currentStatus.IsFighterActionBlock((int)i_actionInfo.HitSkillIndex)) {

                    Effect_Info effect = new Effect_Info();
                    effect.Type = Effect_Info.eType.active;
                    effect.SrcFormula = Effect_Info.eFormula.caster;
                    effect.SrcValueName = Formula.eValue.srcvalue;
                    effect.SrcValue = 0f;
                    effect.SrcValue_Max_Rate = -1f;
                    effect.SrcValue_Min_Rate = -1f;
                    effect.DestFormula = Effect_Info.eFormula.target;
                    effect.DestValueName = Formula.eValue.knockbackActionBlock;
                    effect.NetworkSyncID = (GameKernel.SecureInt)2147483587;

                    targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);

                    targetAvatar.Damage("DamageLow", 400000010, i_avatarCaster);
                }
                else {
                    targetAvatar.Damage(i_actionInfo.HitSkillType, (int)i_actionInfo.HitSkillIndex, i_avatarCaster);
                }
            }
        }

        // Remote
        for (int ii = 0; ii < i_actionInfo.RemoteList.Length; ++ii) {
            Remote_Info remoteInfo = i_actionInfo.RemoteList[ii];

            if (remoteInfo.IgnoreActivateEvent) {
                continue;
            }

            if (remoteInfo.RelayRemote == false) {
                AvatarManager.instance.CreateRemote(i_avatarCaster,
                                                    i_actionInfo,
                                                    remoteInfo,
                                                    null,
                                                    remoteInfo.PrefabName);

            }
        }

        // Action List
        for (int ii = 0; ii < i_actionInfo.ActionList.Length; ++ii) {
            Action_Info actionInfo = i_actionInfo.ActionList[ii];
            // Nested actions run through Action_Activate with the caster, so their targets are
            // searched around the caster rather than around the remote.
            Action_Activate(i_avatarCaster, actionInfo);
        }

        return targetAvatarList;
    }

    /// <summary>
    /// Applies the caster hero's type skill to a target list selected earlier, without a new
    /// search. It runs only when the whole hero-record chain is present, the target list is
    /// non-null, and the trigger action targets enemies and has at least one effect.
    /// </summary>
    public static int Action_ActivateForTypeSkill(Avatar i_avatarCaster, Action_Info i_actionInfoTargetSelect, List<Avatar> i_targetAvatarList, Action_Info.eLookAt i_remoteLookAt = Action_Info.eLookAt.none) {
        // Any null link from the caster down to the type-skill record stops processing before any
        // target is touched.
        if (i_avatarCaster == null ||
            i_avatarCaster.formula == null ||
            i_avatarCaster.formula.currentStatus == null ||
            i_avatarCaster.formula.currentStatus.playHeroInfo == null ||
            i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo == null ||
            i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill == null ||
            i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill.recordSkillInfo == null)
        {
            return 0;
        }

        if (i_targetAvatarList == null) {
            return 0;
        }
        if (i_actionInfoTargetSelect == null) {
            return 0;
        }
        // The party, self and none groups do not trigger type skills.
        if (i_actionInfoTargetSelect.TargetSelectGroup != Action_Info.eGroup.enemy) {
            return 0;
        }

        // TargetSelect
        List<Avatar> targetAvatarList = null;

        // Effect
        if (i_actionInfoTargetSelect.EffectList.Length > 0) {
            // The trigger action's own effects are never applied. Its non-empty EffectList only
            // decides whether the type skill runs, and its LookAt feeds the combo and skill flags.
            for (int ii = 0; ii < i_targetAvatarList.Count; ++ii) {
                Avatar targetAvatar = i_targetAvatarList[ii];

                #region bossinfo
                // The boss bonus and combo block follow the same rules as in Action_Activate.
                if (AvatarManager.instance.IsBoss(targetAvatar)) {
                    if (i_avatarCaster.formula.currentStatus.IsBossDamageAdd()) {
                        Effect_Info effectAdd = new Effect_Info();
                        effectAdd.Type = Effect_Info.eType.active;
                        effectAdd.SrcFormula = Effect_Info.eFormula.caster;
                        effectAdd.SrcValueName = Formula.eValue.srcvalue;
                        effectAdd.SrcValue = (GameKernel.SecureFloat)(float)i_avatarCaster.formula.currentStatus.bossDamageValue;
                        effectAdd.SrcValue_Max_Rate = -1f;
                        effectAdd.SrcValue_Min_Rate = -1f;
                        effectAdd.DestFormula = Effect_Info.eFormula.target;
                        effectAdd.DestValueName = Formula.eValue.bossdamage_add;
                        effectAdd.NetworkSyncID = (GameKernel.SecureInt)2147483591;

                        targetAvatar.formula.CreateFormula_Effect(effectAdd, 0, i_avatarCaster);
                    }
                }
                #endregion

                #region combo
                // Combo detection accepts either the trigger action's LookAt or the remote LookAt
                // passed in.
                if (i_avatarCaster.IsComboAttack(i_actionInfoTargetSelect.LookAt) || i_avatarCaster.IsComboAttack(i_remoteLookAt)) {
                    if (targetAvatar.formula.currentStatus.IsComboAttackBlock()) {
                        Avatar_Net targetNetAvatar = targetAvatar as Avatar_Net;
                        if (targetNetAvatar == null) {
                            if (null != targetAvatar.shaderColorPropertyHit) {
                                targetAvatar.shaderColorPropertyHit.Activate();
                            }
                            if (GameOption.EnableHud) {
                                UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", targetAvatar.figure.targetingPivotTransform, targetAvatar.height, LocaleString.Find("Level.FormulaStatus.ComboAttackBlock"), Color.yellow);
                            }
                        } else {

                            Effect_Info effect = new Effect_Info();
                            effect.Type = Effect_Info.eType.active;
                            effect.SrcFormula = Effect_Info.eFormula.caster;
                            effect.SrcValueName = Formula.eValue.srcvalue;
                            effect.SrcValue = 0f;
                            effect.SrcValue_Max_Rate = -1f;
                            effect.SrcValue_Min_Rate = -1f;
                            effect.DestFormula = Effect_Info.eFormula.target;
                            effect.DestValueName = Formula.eValue.comboattackblock_rate;
                            effect.NetworkSyncID = (GameKernel.SecureInt)2147483592;

                            targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);
                        }
                        continue;
                    }
                }
                #endregion

                #region typeblock
                // Targets that block the caster hero's formula type are skipped here, after
                // possibly receiving the boss bonus above.
                if (targetAvatar.formula.currentStatus.IsTypeSkillBlock(i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Type)) {
                    continue;
                }
                #endregion

                #region typeskill
                bool isSkillAttack = false;
                if (i_avatarCaster.IsSkillAttack(i_actionInfoTargetSelect.LookAt) || i_avatarCaster.IsSkillAttack(i_remoteLookAt)) { isSkillAttack = true; }

                Action_Info ac = null;
                // Every action in the type-skill record is applied to the same target in order,
                // each with its own effect list. One call can therefore give a target several hit
                // reactions.
                for (int j = 0; j < i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill.recordSkillInfo.ActionList.Length; j++) {                    
                    ac = i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill.recordSkillInfo.ActionList[j];

                    // The super-armor check below uses each recorded action's HitSkillIndex, not
                    // the trigger action's.
                    if (Effect_Activate(i_avatarCaster, targetAvatar, ac, ac.EffectList, isSkillAttack)) {
                        // SuperArmor
                        if (targetAvatar.formula.IsSuperArmor((int)ac.HitSkillIndex) ||
                     targetAvatar.formula.currentStatus.IsFighterActionBlock((int)ac.HitSkillIndex)) {
                            Effect_Info effect = new Effect_Info();
                            effect.Type = Effect_Info.eType.active;
                            effect.SrcFormula = Effect_Info.eFormula.caster;
                            effect.SrcValueName = Formula.eValue.srcvalue;
                            effect.SrcValue = 0f;
                            effect.SrcValue_Max_Rate = -1f;
                            effect.SrcValue_Min_Rate = -1f;
                            effect.DestFormula = Effect_Info.eFormula.target;
                            effect.DestValueName = Formula.eValue.knockbackActionBlock;
                            effect.NetworkSyncID = (GameKernel.SecureInt)2147483587;

                            targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);

                            targetAvatar.Damage("DamageLow", 400000010, i_avatarCaster);
                        }
                        else {
                            targetAvatar.Damage(ac.HitSkillType, (int)ac.HitSkillIndex, i_avatarCaster);
                        }
                    }
                }
                #endregion
            }
        }

        return null == targetAvatarList ? 0 : targetAvatarList.Count;
    }

    /// <summary>
    /// Applies one action to one networked raid target. The boss bonus and combo block mirror the
    /// single-mode loop, but both the combo-block display and the effect step are limited to
    /// targets whose IsNetLocal is false.
    /// </summary>
    static void NetActivateEffectsToTarget(Avatar i_avatarCaster, Action_Info i_actionInfo, Avatar_NetRaid targetAvatar) {
        if (AvatarManager.instance.IsBoss(targetAvatar)) {
            if (i_avatarCaster.formula.currentStatus.IsBossDamageAdd()) {
                Effect_Info effectAdd = new Effect_Info();
                effectAdd.Type = Effect_Info.eType.active;
                effectAdd.SrcFormula = Effect_Info.eFormula.caster;
                effectAdd.SrcValueName = Formula.eValue.srcvalue;
                effectAdd.SrcValue = (GameKernel.SecureFloat)(float)i_avatarCaster.formula.currentStatus.bossDamageValue;
                effectAdd.SrcValue_Max_Rate = -1f;
                effectAdd.SrcValue_Min_Rate = -1f;
                effectAdd.DestFormula = Effect_Info.eFormula.target;
                effectAdd.DestValueName = Formula.eValue.bossdamage_add;
                effectAdd.NetworkSyncID = (GameKernel.SecureInt)2147483591;

                targetAvatar.formula.CreateFormula_Effect(effectAdd, 0, i_avatarCaster);
            }
        }

        if (i_avatarCaster.IsComboAttack(i_actionInfo.LookAt)) {
            if (targetAvatar.formula.currentStatus.IsComboAttackBlock()) {
                // A combo-blocked target that is net-local shows nothing. In either case the
                // method returns without applying effects or damage.
                if (!targetAvatar.IsNetLocal()) {
                    if (null != targetAvatar.shaderColorPropertyHit) {
                        targetAvatar.shaderColorPropertyHit.Activate();
                    }
                    if (GameOption.EnableHud) {
                        UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text", targetAvatar.figure.targetingPivotTransform, targetAvatar.height, LocaleString.Find("Level.FormulaStatus.ComboAttackBlock"), Color.yellow);
                    }
                }
                return;
            }
        }

        bool isSkillAttack = false;
        if (i_avatarCaster.IsSkillAttack(i_actionInfo.LookAt)) { isSkillAttack = true; }

        // Targets whose IsNetLocal is true take no effects or damage here; they only get the hit
        // shader flash in the else branch.
        if (null != targetAvatar && targetAvatar.IsNetLocal() == false) {
            if (Effect_Activate(i_avatarCaster, targetAvatar, i_actionInfo, i_actionInfo.EffectList, isSkillAttack)) {
                // SuperArmor
                if (targetAvatar.formula.IsSuperArmor((int)i_actionInfo.HitSkillIndex) ||
             targetAvatar.formula.currentStatus.IsFighterActionBlock((int)i_actionInfo.HitSkillIndex)) {

                    Effect_Info effect = new Effect_Info();
                    effect.Type = Effect_Info.eType.active;
                    effect.SrcFormula = Effect_Info.eFormula.caster;
                    effect.SrcValueName = Formula.eValue.srcvalue;
                    effect.SrcValue = 0f;
                    effect.SrcValue_Max_Rate = -1f;
                    effect.SrcValue_Min_Rate = -1f;
                    effect.DestFormula = Effect_Info.eFormula.target;
                    effect.DestValueName = Formula.eValue.knockbackActionBlock;
                    effect.NetworkSyncID = (GameKernel.SecureInt)2147483587;

                    targetAvatar.formula.CreateFormula_Effect(effect, 0, i_avatarCaster);

                    targetAvatar.Damage("DamageLow", 400000010, i_avatarCaster);
                }
                else {
                    targetAvatar.Damage(i_actionInfo.HitSkillType, (int)i_actionInfo.HitSkillIndex, i_avatarCaster);
                }
            }
        }
        else {
            // This branch also covers a null target, which is why the flash is guarded by a null
            // check.
            if ((null != targetAvatar) && (null != targetAvatar.shaderColorPropertyHit)) {
                targetAvatar.shaderColorPropertyHit.Activate();
            }
        }
    }

    #region net
    /// <summary>
    /// Networked counterpart of Action_Activate. It selects Avatar_NetRaid targets through
    /// NetPlayTargetSelect, hands each to NetActivateEffectsToTarget, spawns net remotes and
    /// recurses for nested actions. Unlike the single-mode paths, it does not hit level objects.
    /// </summary>
    public static List<Avatar_NetRaid> NetAction_Activate(Avatar i_avatarCaster, Action_Info i_actionInfo) {
        if (i_actionInfo == null) {
            Debug.Log("NetAction_Activate : ActionInfo is null");
            return new List<Avatar_NetRaid>();
        }

        // Fx
        FxManager.instance.CreateFx(i_actionInfo.FxName, i_avatarCaster.transform, Vector3.zero);

        // TargetSelect
        List<Avatar_NetRaid> targetAvatarList = NetPlayTargetSelect(i_avatarCaster, i_actionInfo);

        // Effect
        for (int ii = 0; ii < targetAvatarList.Count; ++ii) {
            // Null entries and avatars that are not network avatars are left out of the effect
            // step, but they stay in the returned list.
            if (null != targetAvatarList[ii] && targetAvatarList[ii].IsNetAvatar()) {
                NetActivateEffectsToTarget(i_avatarCaster, i_actionInfo, targetAvatarList[ii]);
            }
        }

        // Remote
        for (int ii = 0; ii < i_actionInfo.RemoteList.Length; ++ii) {
            Remote_Info remoteInfo = i_actionInfo.RemoteList[ii];

            if (remoteInfo.IgnoreActivateEvent) {
                continue;
            }

            if (remoteInfo.RelayRemote == false) {
                // Remotes are created through CreateNetRemote, with the same IgnoreActivateEvent
                // and relay filters as the single-mode loop.
                AvatarManager.instance.CreateNetRemote(i_avatarCaster,
                                                    i_actionInfo,
                                                    remoteInfo,
                                                    null,
                                                    remoteInfo.PrefabName);
            }
        }

        // Action List
        for (int ii = 0; ii < i_actionInfo.ActionList.Length; ++ii) {
            // Nested actions recurse with the same caster, each running its own network target
            // search.
            NetAction_Activate(i_avatarCaster, i_actionInfo.ActionList[ii]);
        }

        return targetAvatarList;
    }

    /// <summary>
    /// Remote-origin form of NetAction_Activate. The search is centered on the remote, and the
    /// caster is the source of effects; when no caster is given, the remote is used instead.
    /// </summary>
    public static List<Avatar_NetRaid> NetAction_ActivateForRemote(Avatar_Remote i_remote, Avatar i_avatarCaster, Action_Info i_actionInfo) {
        if (i_actionInfo == null) {
            Debug.Log("ActionInfo is null");
            return new List<Avatar_NetRaid>();
        }

        if (null == i_remote) {
            return new List<Avatar_NetRaid>();
        }

        if (null == i_avatarCaster) {
            // This assignment compiles because Avatar_Remote is an Avatar.
            i_avatarCaster = i_remote;
        }

        // Fx
        FxManager.instance.CreateFx(i_actionInfo.FxName, i_avatarCaster.transform, Vector3.zero);

        // TargetSelect
        List<Avatar_NetRaid> targetAvatarList = NetPlayTargetSelect(i_remote, i_actionInfo);

        // Effect
        for (int ii = 0; ii < targetAvatarList.Count; ++ii) {
            if (null != targetAvatarList[ii] && targetAvatarList[ii].IsNetAvatar()) {
                NetActivateEffectsToTarget(i_avatarCaster, i_actionInfo, targetAvatarList[ii]);
            }
        }

        // Remote
        for (int ii = 0; ii < i_actionInfo.RemoteList.Length; ++ii) {
            Remote_Info remoteInfo = i_actionInfo.RemoteList[ii];

            if (remoteInfo.IgnoreActivateEvent) {
                continue;
            }

            if (remoteInfo.RelayRemote == false) {
                AvatarManager.instance.CreateNetRemote(i_avatarCaster,
                                                        i_actionInfo,
                                                        remoteInfo,
                                                        null,
                                                        remoteInfo.PrefabName);

            }
        }

        // Action List
        for (int ii = 0; ii < i_actionInfo.ActionList.Length; ++ii) {
            // Nested actions go through NetAction_Activate with the caster, so their search is
            // centered on the caster rather than the remote.
            NetAction_Activate(i_avatarCaster, i_actionInfo.ActionList[ii]);
        }

        return targetAvatarList;
    }

    /// <summary>
    /// Networked type-skill application to an existing Avatar_NetRaid list. It uses the same
    /// hero-record chain, enemy-group and non-empty EffectList guards as
    /// Action_ActivateForTypeSkill.
    /// </summary>
    public static int NetAction_ActivateForTypeSkill(Avatar i_avatarCaster, Action_Info i_actionInfoTargetSelect, List<Avatar_NetRaid> i_targetAvatarList) {
        if (null == i_avatarCaster ||
            i_avatarCaster.formula == null ||
            i_avatarCaster.formula.currentStatus == null ||
            i_avatarCaster.formula.currentStatus.playHeroInfo == null ||
            i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo == null ||
            i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill == null ||
            i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroTypeSKill.recordSkillInfo == null) {
            return 0;
        }

        if (i_targetAvatarList == null) {
            return 0;
        }
        if (i_actionInfoTargetSelect == null) {
            return 0;
        }
        if (i_actionInfoTargetSelect.TargetSelectGroup != Action_Info.eGroup.enemy) {
            return 0;
        }

        // The record is cached once so the loop below does not walk the long member chain for
        // every target.
        Record_Hero_Info rcInfo = i_avatarCaster.formula.currentStatus.playHeroInfo.recordHeroInfo;

        // Effect
        if (i_actionInfoTargetSelect.EffectList.Length > 0) {
            for (int ii = 0; ii < i_targetAvatarList.Count; ++ii) {
                Avatar_NetRaid targetAvatar = i_targetAvatarList[ii];

                // Null entries are skipped here, unlike in the single-mode type-skill loop.
                if (null == targetAvatar) {
                    continue;
                }

                // Type-skill blocking is checked before any per-action processing, so a blocking
                // target also gets no boss bonus.
                if (targetAvatar.formula.currentStatus.IsTypeSkillBlock(rcInfo.HeroFormulaInfo.Type)) {
                    continue;
                }

                // Each recorded action goes through NetActivateEffectsToTarget, which repeats the
                // boss bonus and combo-block handling once per action.
                for (int j = 0; j < rcInfo.HeroTypeSKill.recordSkillInfo.ActionList.Length; j++) {
                    NetActivateEffectsToTarget(i_avatarCaster, rcInfo.HeroTypeSKill.recordSkillInfo.ActionList[j], targetAvatar);
                }
            }
        }
        return 0;
    }
    #endregion
    #endregion

    /// <summary>
    /// Applies each effect in order to i_avatar's formula, using the action's DeadSkillIndex and
    /// the caster as source, and returns the result of the last CreateFormula_Effect call. An empty
    /// list returns true, so the caller still applies damage. Example: results true, false, true
    /// give true; results true, true, false give false.
    /// </summary>
    public static bool Effect_Activate(Avatar i_avatarCaster, Avatar i_avatar, Action_Info i_actionInfo, Effect_Info[] effectList, bool i_isSkillAttack) {
        bool result = true;

        for (int ii = 0; ii < effectList.Length; ++ii) {
            Effect_Info effectInfo = effectList[ii];
            // This writes into the Effect_Info objects held by the array, so the flag stays set on
            // them after the call.
            effectInfo.isSkillAtack = i_isSkillAttack;

            result = i_avatar.formula.CreateFormula_Effect(effectInfo, (int)i_actionInfo.DeadSkillIndex, i_avatarCaster);
        }
        return result;
    }

    #region net
    /// <summary>
    /// Same loop as Effect_Activate, but effects are created through the Avatar_Net's netFormula
    /// with Local_CreateFormula_Effect. It returns the last effect's result, or true for an empty
    /// array.
    /// </summary>
    public static bool Local_Effect_Activate_For_Net(Avatar avatarCaster, Avatar_Net avatar, Action_Info actionInfo, Effect_Info[] effects, bool i_isSkillAttack) {
        bool result = true;

        for (int ii = 0; ii < effects.Length; ++ii) {
            Effect_Info effect = effects[ii];
            effect.isSkillAtack = i_isSkillAttack;

            result = avatar.netFormula.Local_CreateFormula_Effect(effect, (int)actionInfo.DeadSkillIndex, avatarCaster);
        }
        return result;
    }
    #endregion

    #region net
    /// <summary>
    /// Network target search. It maps the action's group and select type onto the shared net-play
    /// selectors, applies nearest sorting when requested, collects "Unit" objects and caps the
    /// count. Unknown group or type values log a warning and return an empty list; none returns an
    /// empty list without a warning.
    /// </summary>
    public static List<Avatar_NetRaid> NetPlayTargetSelect(Avatar i_avatarCaster, Action_Info i_actionInfo) {
        Avatar_NetRaid avatarCasterTemp = null;
        // The caster counts as an Avatar_NetRaid only when IsNetAvatar is true. Otherwise
        // avatarCasterTemp stays null, so self-targeting returns an empty list and the selector
        // unit ID stays -1.
        if (null != i_avatarCaster && i_avatarCaster.IsNetAvatar()) {
            avatarCasterTemp = i_avatarCaster as Avatar_NetRaid;
        }

        bool isIncludeOwner = false;
        AvatarSelector_ForNetPlay.eSelectGroup selectGroup = AvatarSelector_ForNetPlay.eSelectGroup.all;
        // Enemy maps to the other group, party maps to the same group with the owner included, and
        // self returns at once without any search.
        switch (i_actionInfo.TargetSelectGroup) {
            case Action_Info.eGroup.enemy:
                selectGroup = AvatarSelector_ForNetPlay.eSelectGroup.other;
                break;
            case Action_Info.eGroup.party:
                isIncludeOwner = true;
                selectGroup = AvatarSelector_ForNetPlay.eSelectGroup.same;
                break;
            case Action_Info.eGroup.self:
                List<Avatar_NetRaid> t1 = new List<Avatar_NetRaid>();
                if (null != avatarCasterTemp) {
                    t1.Add(avatarCasterTemp);
                }
                return t1;
            default:
                if (i_actionInfo.TargetSelectGroup != Action_Info.eGroup.none) {
                    Debug.LogWarning("Invalid TargetSelectGroup : " + i_actionInfo.TargetSelectGroup);
                }
                return new List<Avatar_NetRaid>();
        }

        // Stays -1 unless the current net game mode uses the MyGroup targeting rule; in that case
        // the caster's user ID is passed to the selector.
        long selectorUnitID = -1;
        if (null != avatarCasterTemp) {
            NetGameMode netGameMode = NetPlayManager.instance.GetCurrentNetGameMode();
            if (null != netGameMode) {
                NetGameMode.EFormulaTargettingRule ft = netGameMode.GetFormulaTargettingRule();
                if (ft == NetGameMode.EFormulaTargettingRule.MyGroup) {
                    selectorUnitID = avatarCasterTemp.GetNetInfo().GetNetID().GetUserID();
                }
            }
        }
        
        
        GameObjectSelector<Avatar_NetRaid> selector = null;
        switch (i_actionInfo.TargetSelectType) {
            case Action_Info.eSelectType.sphere:
                // The selector objects are shared. Every field this method relies on is
                // overwritten before use, so settings from an earlier call are not carried over.
                GameObjectFacade.avatarSelectorSphereForNetPlay.owner = i_avatarCaster;
                GameObjectFacade.avatarSelectorSphereForNetPlay.isIncludeOwner = isIncludeOwner;
                GameObjectFacade.avatarSelectorSphereForNetPlay.selectGroup = selectGroup;
                GameObjectFacade.avatarSelectorSphereForNetPlay.radius = i_actionInfo.TargetSelectRadius;
                GameObjectFacade.avatarSelectorSphereForNetPlay.SelectorUnitID = selectorUnitID;
                selector = GameObjectFacade.avatarSelectorSphereForNetPlay;
                break;
            case Action_Info.eSelectType.sector:
                GameObjectFacade.avatarSelectorSectorForNetPlay.owner = i_avatarCaster;
                GameObjectFacade.avatarSelectorSectorForNetPlay.isIncludeOwner = isIncludeOwner;
                GameObjectFacade.avatarSelectorSectorForNetPlay.selectGroup = selectGroup;
                GameObjectFacade.avatarSelectorSectorForNetPlay.radius = i_actionInfo.TargetSelectRadius;
                GameObjectFacade.avatarSelectorSectorForNetPlay.angle = i_actionInfo.TargetSelectAngle;
                // Example: a caster radius of 0.5 gives a near radius of 1.0.
                GameObjectFacade.avatarSelectorSectorForNetPlay.nearRadius = i_avatarCaster.radius * 2f;
                GameObjectFacade.avatarSelectorSectorForNetPlay.SelectorUnitID = selectorUnitID;
                selector = GameObjectFacade.avatarSelectorSectorForNetPlay;
                break;
            default:
                if (i_actionInfo.TargetSelectType != Action_Info.eSelectType.none) {
                    Debug.LogWarning("Invalid TargetSelectType : " + i_actionInfo.TargetSelectType);
                }
                return new List<Avatar_NetRaid>();
        }

        IComparer<Avatar_NetRaid> comparer = null;
        // Only nearest sorting is applied in net play; farthest and random leave the comparer null
        // here.
        switch (i_actionInfo.TargetSelectSort) {
            case Action_Info.eSort.nearest:
                GameObjectFacade.avatarComparerNearestForNetPlay.position = i_avatarCaster.transform.position;
                comparer = GameObjectFacade.avatarComparerNearestForNetPlay;
                break;
        }

        List<Avatar_NetRaid> l = new List<Avatar_NetRaid>(32); // set capacity for maximum selection
        // The list is handed to GameObjectFacade.Collect together with the configured selector and
        // comparer under the "Unit" name; the cap below works on whatever it then holds.
        GameObjectFacade.Collect<Avatar_NetRaid>(l, "Unit", selector, comparer);

        // A TargetSelectCount of 0 means no cap. Example: a count of 3 with 5 collected calls
        // RemoveRange(3, 2) and keeps the first three.
        if (i_actionInfo.TargetSelectCount != 0 && l.Count > i_actionInfo.TargetSelectCount) {
           l.RemoveRange(i_actionInfo.TargetSelectCount, l.Count - i_actionInfo.TargetSelectCount);
        }

        return l;
    }
    #endregion

    /// <summary>
    /// Single-mode target search used by the activation methods. It picks a comparer from the sort
    /// setting, maps the group, sets up the shared sphere or sector selector around the caster,
    /// collects "Unit" avatars and caps the count.
    /// </summary>
    public static List<Avatar> TargetSelect(Avatar i_avatarCaster, Action_Info i_actionInfo) {
        IComparer<Avatar> comparer = null;
        // Nearest and farthest use the caster's current position, random uses a comparer with no
        // position, and any other sort value leaves the comparer null.
        switch (i_actionInfo.TargetSelectSort) {
            case Action_Info.eSort.nearest:
                GameObjectFacade.avatarComparerNearest.position = i_avatarCaster.transform.position;
                comparer = GameObjectFacade.avatarComparerNearest;
                break;
            case Action_Info.eSort.farthest:
                GameObjectFacade.avatarComparerFarthest.basePosition = i_avatarCaster.transform.position;
                comparer = GameObjectFacade.avatarComparerFarthest;
                break;
            case Action_Info.eSort.random:
                comparer = GameObjectFacade.avatarComparerRandom;
                break;
        }

        // This same list is returned on every exit, so callers always get a non-null list.
        List<Avatar> l = new List<Avatar>(32); // set capacity for maximum selection

        bool isIncludeOwner = false;
        AvatarSelector.eSelectGroup selectGroup = AvatarSelector.eSelectGroup.all;
        switch (i_actionInfo.TargetSelectGroup) {
            case Action_Info.eGroup.enemy:
                selectGroup = AvatarSelector.eSelectGroup.other;
                break;
            case Action_Info.eGroup.party:
                isIncludeOwner = true;
                selectGroup = AvatarSelector.eSelectGroup.same;
                break;
            // Self adds the caster without any search, ignoring the select type, radius and count.
            case Action_Info.eGroup.self:
                l.Add(i_avatarCaster);
                return l;
            default:
                if (i_actionInfo.TargetSelectGroup != Action_Info.eGroup.none) {
                    Debug.LogWarning("Invalid TargetSelectGroup : " + i_actionInfo.TargetSelectGroup);
                }
                // The none group and unknown groups return an empty list; only unknown groups log
                // a warning.
                return l;
        }

        GameObjectSelector<Avatar> selector = null;
        switch (i_actionInfo.TargetSelectType) {
            case Action_Info.eSelectType.sphere:
                GameObjectFacade.avatarSelectorSphere.owner = i_avatarCaster;
                GameObjectFacade.avatarSelectorSphere.isIncludeOwner = isIncludeOwner;
                GameObjectFacade.avatarSelectorSphere.selectGroup = selectGroup;
                GameObjectFacade.avatarSelectorSphere.radius = i_actionInfo.TargetSelectRadius;
                selector = GameObjectFacade.avatarSelectorSphere;
                break;
            case Action_Info.eSelectType.sector:
                GameObjectFacade.avatarSelectorSector.owner = i_avatarCaster;
                GameObjectFacade.avatarSelectorSector.isIncludeOwner = isIncludeOwner;
                GameObjectFacade.avatarSelectorSector.selectGroup = selectGroup;
                GameObjectFacade.avatarSelectorSector.radius = i_actionInfo.TargetSelectRadius;
                GameObjectFacade.avatarSelectorSector.angle = i_actionInfo.TargetSelectAngle;
                // Avatar sector searches use twice the caster radius as the near radius, while
                // level-object sector searches use four times the radius.
                GameObjectFacade.avatarSelectorSector.nearRadius = i_avatarCaster.radius * 2f;
                selector = GameObjectFacade.avatarSelectorSector;
                break;
            default:
                if (i_actionInfo.TargetSelectType != Action_Info.eSelectType.none) {
                    Debug.LogWarning("Invalid TargetSelectType : " + i_actionInfo.TargetSelectType);
                }
                return l;
        }

        GameObjectFacade.Collect<Avatar>(l, "Unit", selector, comparer);

        // Same cap rule as in NetPlayTargetSelect: a count of 0 keeps every collected avatar.
        if (i_actionInfo.TargetSelectCount != 0 && l.Count > i_actionInfo.TargetSelectCount) {
            l.RemoveRange(i_actionInfo.TargetSelectCount, l.Count - i_actionInfo.TargetSelectCount);
        }

        return l;
    }

    /// <summary>
    /// Calls OnHit with the caster on every level object found by a sphere or sector search around
    /// the caster. No group filter or count cap applies, and other select types return without
    /// hitting anything.
    /// </summary>
    public static void OnHit_LevelObject(Avatar i_avatarCaster, Action_Info i_actionInfo) {
        IComparer<LevelObject> comparer = null;
        // The sort choice mirrors TargetSelect but uses the level-object comparers; here it only
        // changes the order in which OnHit is called.
        switch (i_actionInfo.TargetSelectSort) {
            case Action_Info.eSort.nearest:
                GameObjectFacade.levelObjectComparerNearest.position = i_avatarCaster.transform.position;
                comparer = GameObjectFacade.levelObjectComparerNearest;
                break;
            case Action_Info.eSort.farthest:
                GameObjectFacade.levelObjectComparerFarthest.basePosition = i_avatarCaster.transform.position;
                comparer = GameObjectFacade.levelObjectComparerFarthest;
                break;
            case Action_Info.eSort.random:
                comparer = GameObjectFacade.levelObjectComparerRandom;
                break;
        }

        List<LevelObject> l = new List<LevelObject>(32); // set capacity for maximum selection

        LevelObjectSelector selector = null;
        switch (i_actionInfo.TargetSelectType) {
            case Action_Info.eSelectType.sphere:
                GameObjectFacade.levelObjectSelectorSphere.owner = i_avatarCaster;
                GameObjectFacade.levelObjectSelectorSphere.radius = i_actionInfo.TargetSelectRadius;
                GameObjectFacade.levelObjectSelectorSphere.isSelectAutoHit = true;
                GameObjectFacade.levelObjectSelectorSphere.isSelectTrigger = false;
                selector = GameObjectFacade.levelObjectSelectorSphere;
                break;
            case Action_Info.eSelectType.sector:
                GameObjectFacade.levelObjectSelectorSector.owner = i_avatarCaster;
                GameObjectFacade.levelObjectSelectorSector.radius = i_actionInfo.TargetSelectRadius;
                GameObjectFacade.levelObjectSelectorSector.angle = i_actionInfo.TargetSelectAngle;
                // Example: a caster radius of 0.5 gives a near radius of 2.0.
                GameObjectFacade.levelObjectSelectorSector.nearRadius = i_avatarCaster.radius * 4f;   // for fair game
                GameObjectFacade.levelObjectSelectorSector.isSelectAutoHit = true;
                GameObjectFacade.levelObjectSelectorSector.isSelectTrigger = false;
                selector = GameObjectFacade.levelObjectSelectorSector;
                break;
            default:
                return;
        }

        // Level objects are collected under the "Object" name, using the same shared-selector
        // pattern as the avatar search.
        GameObjectFacade.Collect<LevelObject>(l, "Object", selector, comparer);

        for (int ii = 0; ii < l.Count; ++ii) {
            l[ii].OnHit(i_avatarCaster);
        }
    }
}
