/*
 * Keeps a raid avatar in step across the network, and each instance plays one of two roles chosen
 * by IsNetLocal(). When IsNetLocal() is false the avatar is the sending side. Update calls
 * NetUpdate, which at most once per latency interval posts a move packet for a reserved
 * destination and a sync packet when position, speed, hero or effect color changed; skill, combo,
 * tag, damage, heal, spawn and destroy events also go out through NetPlayManager. When
 * IsNetLocal() is true the avatar replays: RecvUnitPacket reads a command byte and passes the
 * reader to the matching Recv method, which decodes positions and drives ChangeState,
 * MoveReservation or NetLocalUnitMoveComponent. Each Send method writes fields in exactly the
 * order its Recv partner reads them, and moveDestination with moveFlag acts as a one-slot pending
 * move shared by both paths.
 */
using System;
using System.Collections.Generic;
using Swift.Infra.Network.Packet;
using UnityEngine;

public class Avatar_NetRaid : Avatar_Unit
{
    /// <summary>
    /// Sent as the first byte of every unit packet, so each member's position fixes its wire value
    /// (Sync is 0, MoveToPosition 1, ComboAttackStart 2, UseSkill 3). Reordering or inserting
    /// members changes what the other side decodes.
    /// </summary>
    public enum NetCommand_Type : byte
    {
        Sync,
        MoveToPosition,
        ComboAttackStart,
        UseSkill,
        DoneSkill,
        Stun,
        Knockback,
        NetCommand_Type_Max
    }

    /// <summary>
    /// Clip names that LocalIdleProcess checks and replays: IDLE002 is chosen while Level.instance
    /// exists, IDLE001 otherwise.
    /// </summary>
    public const string IDLE_ANIMATION = "IDLE001";
    public const string BATTLE_IDLE_ANIMATION = "IDLE002";

    /// <summary>
    /// Created in InitializeAvatar; every movement request on the replaying side goes through it,
    /// and the methods that use it return quietly while it is null.
    /// </summary>
    protected NetLocalUnitMoveComponent localUnitMoveComponent;

    /// <summary>
    /// Makes NetUpdate call Dead only once, even though hp stays at or below zero for many frames.
    /// </summary>
    protected bool IsDead;
    protected bool m_bKillingTimerOn = false;

    /// <summary>
    /// While this is null, IsNetLocal() returns true, so an avatar without network info behaves as
    /// the replaying side and never sends.
    /// </summary>
    protected NetInfo AvatarNetInfo;

    /// <summary>
    /// One-slot pending move. MoveReservation fills it on the sending side, SendUnitMovePacket
    /// empties it when posting, and LocalMoveProcess empties it on the replaying side; a later
    /// reservation overwrites one not yet sent.
    /// </summary>
    protected Vector3 moveDestination = Vector3.zero;
    protected bool moveFlag = false;
    /// <summary>
    /// The formula cast to NetRaidFormula in InitializeAvatar; it stays null when the formula is
    /// another type, which is why the sync, damage and spawn paths check it.
    /// </summary>
    public NetRaidFormula netFormula = null;
    /// <summary>
    /// On the replaying side the running state is exited and disabled and m_stateCurrent is cleared
    /// before the base call, so a command from the network interrupts whatever state is active. The
    /// sending side goes straight to the base logic.
    /// </summary>
    protected override void ChangeState(string i_stringState, params object[] i_listParams)
    {
        if (IsNetLocal())
        {
            if (m_stateCurrent)
            {
                m_stateCurrent.OnExitState();
                m_stateCurrent.enabled = false;
            }
            m_stateCurrent = null;
        }
        base.ChangeState(i_stringState, i_listParams);
    }
    /// <summary>
    /// Same forced exit as the overload above, for states started without parameters.
    /// </summary>
    protected override void ChangeState(string i_stringState)
    {
        if (IsNetLocal())
        {
            if (m_stateCurrent)
            {
                m_stateCurrent.OnExitState();
                m_stateCurrent.enabled = false;
            }
            m_stateCurrent = null;
        }
        base.ChangeState(i_stringState);
    }
    /// <summary>
    /// Locks or unlocks movement on the replaying side only; on the sending side, or before the
    /// move component exists, these calls do nothing.
    /// </summary>
    public void LocalImmoveable()
    {
        if (IsNetLocal() == false)
            return;
        if (localUnitMoveComponent != null)
            localUnitMoveComponent.Immoveable();
    }
    public void LocalMoveable()
    {
        if (IsNetLocal() == false)
            return;
        if (localUnitMoveComponent != null)
            localUnitMoveComponent.Moveable();
    }
    /// <summary>
    /// Returns true whenever it cannot answer, that is on the sending side or when the move
    /// component is missing. Only the replaying side with a component returns the real isMoving
    /// flag.
    /// </summary>
    public bool IsLocalMoving()
    {
        if (IsNetLocal() == false)
            return true;
        if (localUnitMoveComponent != null)
            return localUnitMoveComponent.isMoving;
        return true;
    }
    public override bool IsNetLocal()
    {
        if (AvatarNetInfo == null)
            return true;
        return AvatarNetInfo.IsLocal();
    }
    /// <summary>
    /// Always true, whichever role the instance plays.
    /// </summary>
    public override bool IsNetAvatar()
    {
        return true;
    }
    /// <summary>
    /// Does nothing until SetNetInfo has supplied a NetInfo; the role flag is stored on NetInfo,
    /// not on the avatar.
    /// </summary>
    public void SetNetLocal(bool flag)
    {
        if (AvatarNetInfo != null)
            AvatarNetInfo.SetLocal(flag);
    }

    /// <summary>
    /// Links both ways: the avatar keeps the NetInfo and, when it is not null, the NetInfo is told
    /// which avatar it belongs to. Passing null unlinks only the avatar side and makes IsNetLocal()
    /// return true.
    /// </summary>
    public void SetNetInfo(NetInfo inNetInfo)
    {
        AvatarNetInfo = inNetInfo;
        if (inNetInfo != null)
            inNetInfo.SetAvatarNetUnit(this);
    }
    public NetInfo GetNetInfo()
    {
        return AvatarNetInfo;
    }

    /// <summary>
    /// The replaying side moves at once and clears the pending flag. The sending side only records
    /// the destination, which NetUpdate later posts as a MoveToPosition packet; with two calls
    /// between sends, only the second destination is posted.
    /// </summary>
    public void MoveReservation(Vector3 destination)
    {
        if (IsNetLocal())
        {
            Move(destination);
            moveFlag = false;
        }
        else
        {
            moveDestination = destination;
            moveFlag = true;
        }
    }
    
    /// <summary>
    /// Rebuilds the state and action tables from scratch. States are added by ToString() with
    /// Dictionary.Add, so two components with the same name throw. Actions go in through the
    /// indexer, so a repeated name replaces the earlier one.
    /// </summary>
    public override void InitializeAvatar()
    {
        stateLock = false;
        this.m_dictionaryState.Clear();
        this.m_dictionaryAction.Clear();
        this.m_dictionaryCurrentActions.Clear();
        AvatarState[] avatarStates = this.gameObject.GetComponents<AvatarState>();
        AvatarState avatarState = null;
        for (int i = 0; i < avatarStates.Length; ++i)
        {
            avatarState = avatarStates[i];
            m_dictionaryState.Add(avatarState.ToString(), avatarState);
            avatarState.InitializeAvatarState();
            avatarState.enabled = false;
        }

        this.seeker = this.GetComponent<Seeker>();
        
        // Five actions are registered under their ToString() value; the StartAction("Animation",
        // ...) calls in this class look up the animation action by that key.
        AvatarAction avatarAction = new AvatarAction_Animation();
        avatarAction.InitializeAvatarAction(this);
        this.m_dictionaryAction[avatarAction.ToString()] = avatarAction;
        avatarAction = new AvatarAction_ThrustToPosition();
        avatarAction.InitializeAvatarAction(this);
        this.m_dictionaryAction[avatarAction.ToString()] = avatarAction;
        avatarAction = new AvatarAction_TargetGoAround();
        avatarAction.InitializeAvatarAction(this);
        this.m_dictionaryAction[avatarAction.ToString()] = avatarAction;
        avatarAction = new AvatarAction_NetThrustToPosition();
        avatarAction.InitializeAvatarAction(this);
        this.m_dictionaryAction[avatarAction.ToString()] = avatarAction;
        avatarAction = new AvatarAction_RappelToTarget();
        avatarAction.InitializeAvatarAction(this);
        this.m_dictionaryAction[avatarAction.ToString()] = avatarAction;

        // The overhead HUD exists only inside a level; Dead checks avatarHUD for null before
        // hiding it.
        if (null != Level.instance)
        {
            avatarHUD = UI_HUD_Facade.Create_UI_AvatarHUD("Prefabs/UI/UI_AvatarHUD", this);
        }

        // Applies the current hero through NetTagHero with no tag skill, which also reports it to
        // NetBossRaidGameMode. If that hero's hp is already zero or below, it calls OnDead and
        // returns instead.
        NetTagHero(formula.currentStatus.playHeroInfo, false);

        netFormula = formula as NetRaidFormula;

        // AddComponent adds a new NetLocalUnitMoveComponent on each call, and the field points at
        // the newest one.
        localUnitMoveComponent = gameObject.AddComponent<NetLocalUnitMoveComponent>();
        localUnitMoveComponent.Initialize(this);
    }

    /// <summary>
    /// Replaying side only. Hands a short thrust to the move component; RecvComboAttackStart uses
    /// this to slide toward the sender's position over 0.2 seconds instead of snapping.
    /// </summary>
    protected virtual void SlightMove(Vector3 destination, Quaternion localRotation, float duration)
    {
        if (IsNetLocal() == false)
            return;
        if (localUnitMoveComponent != null)
            localUnitMoveComponent.SlightThrust(destination, localRotation, duration);
    }

    /// <summary>
    /// Replaying side only. The requested index wraps around the hero's combo list, so index 7 with
    /// three entries picks entry 1. That entry's SkillIndex enters the ComboAttack state with the
    /// same parameter order as LocalCastSkill: skill index, caster, action index, touch position. A
    /// missing or empty list logs an error and changes nothing.
    /// </summary>
    public void CastComboAttackSetTarget(int comboAttackIndex, int actioinIndex, Avatar i_avatarCaster, Vector3 skillTouchPosition)
    {
        if (IsNetLocal() == false)
            return;
        if (this.formula != null && this.formula.currentStatus != null && this.formula.currentStatus.playHeroInfo != null && this.formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList != null && this.formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length > 0)
        {
            long index = comboAttackIndex % this.formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length;
            this.ChangeState("ComboAttack", new object[] { (int)this.formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList[index].SkillIndex, i_avatarCaster, actioinIndex, skillTouchPosition});
        }
        else
        {
            UnityEngine.Debug.LogError("CastComboAttackSetTarget() : invalid formula");
        }
    }

    /// <summary>
    /// Ignores a zero skill index and a null or empty state name. StateIDToString also returns null
    /// for unknown ids, so unrecognised states arriving in packets are dropped here. There is no
    /// role check on this path.
    /// </summary>
    public void LocalCastSkill(string stateName, int i_iSkillIndex, int i_iActionIndex, Avatar i_avatarCaster, Vector3 skillTouchPosition)
    {
        if (i_iSkillIndex == 0 || string.IsNullOrEmpty(stateName))
            return;
        
        ChangeState(stateName, new object[] { i_iSkillIndex, i_avatarCaster, i_iActionIndex, skillTouchPosition });
    }
    /// <summary>
    /// If the current hero is dead, OnDead fires and nothing else happens. Otherwise animation
    /// culling is set to AlwaysAnimate and the sending side posts a change-hero packet. This
    /// override never calls base.TagHero: the swap itself runs in NetTagHero, which RecvTagHero
    /// calls with a hero found in this formula.
    /// </summary>
    public override void TagHero(Play_Hero_Info i_playHeroInfo, bool i_isCastTagSkill)
    {
        // 죽었을 경우에는 바로 리턴
        if (formula.currentStatus.hp <= 0)
        {
            formula.OnDead(Formula.DefaultDamageDeadSkillIndex, null);
            return;
        }

        //netTrainingAvatar 에서는 영웅 변경시에 에니메이션이 멈추므로 멈추지 않도록
        if (figure != null && figure.animation != null)
            figure.animation.cullingType = AnimationCullingType.AlwaysAnimate;
            
        if (IsNetLocal() == false)
            SendTagHero(i_playHeroInfo.char_no, i_isCastTagSkill);

    }
    /// <summary>
    /// Performs the hero swap for both roles after the same hp check. The replaying side always
    /// passes false for the tag skill, while the sending side passes the caller's flag.
    /// NetBossRaidGameMode is then told of the new hero, and culling is set so the animation keeps
    /// playing.
    /// </summary>
    public void NetTagHero(Play_Hero_Info i_playHeroInfo, bool i_isCastTagSkill)
    {
        // 죽었을 경우에는 바로 리턴
        if (formula.currentStatus.hp <= 0)
        {
            formula.OnDead(Formula.DefaultDamageDeadSkillIndex, null);
            return;
        }

        if (IsNetLocal())
            base.TagHero(i_playHeroInfo, false);
        else
            base.TagHero(i_playHeroInfo, i_isCastTagSkill);

        NetGameMode.GetGameModet<NetBossRaidGameMode>().OnTagHero(this, i_playHeroInfo);

        //netTrainingAvatar 에서는 영웅 변경시에 에니메이션이 멈추므로 멈추지 않도록
        if (figure != null && figure.animation != null)
            figure.animation.cullingType = AnimationCullingType.AlwaysAnimate;
    }
    /// <summary>
    /// Sending side only: posts a transformation packet instead of transforming, and the base
    /// transformation runs later through RecvMetamorphosisHero. The replaying side and avatars
    /// without NetInfo ignore the call.
    /// </summary>
    public override void MetamorphosisHero(int fromHeroIndex, int toHeroIndex)
    {
        if (IsNetLocal() || AvatarNetInfo == null)
            return;

        NetPlayManager.instance.MetamorphosisPacket(AvatarNetInfo, fromHeroIndex, toHeroIndex);
    }

    /// <summary>
    /// Applies the transformation directly, with no role check and no packet.
    /// </summary>
    public void RecvMetamorphosisHero(int fromHeroIndex, int toHeroIndex)
    {
        base.MetamorphosisHero(fromHeroIndex, toHeroIndex);
    }

    public override void Update()
    {
        base.Update();

        NetUpdate();
    }

    /// <summary>
    /// Seconds left until the next send. It starts at zero, so the first update of a sending avatar
    /// posts at once.
    /// </summary>
    private float NetUpdateTime;
    /// <summary>
    /// Sending side: counts down and, once the timer reaches zero, reloads it with the current
    /// latency and posts move and sync packets. With 0.1 s latency at 60 frames per second, that is
    /// a send about every seventh frame. Nothing happens while no net game mode is active.
    /// Replaying side: keeps an idle clip running and applies any pending move.
    /// </summary>
    protected virtual void NetUpdate()
    {
        if (IsNetLocal() == false)
        {
            if (NetPlayManager.instance.GetCurrentNetGameMode() == null)
                return;
            if (NetUpdateTime > 0)
            {
                NetUpdateTime -= UnityEngine.Time.deltaTime;
                return;
            }
            else
            {
                NetUpdateTime = NetPlayManager.instance.GetNetLatency();

                SendUnitMovePacket();
                SendUnitSyncPacket();
            }
        }
        else
        {
            LocalIdleProcess();
            LocalMoveProcess();
        }

        // Reached by the replaying side every frame, but by the sending side only on frames that
        // sent, because the countdown and missing-game-mode branches return earlier.
        if (this.formula.currentStatus.hp <= 0)
        {
            if (IsDead == false)
            {
                IsDead = true;
                this.Dead(0, this);
            }
        }
    }

    /// <summary>
    /// Restarts an idle clip when the replaying avatar is in its Idle state, is not both moveable
    /// and moving, and neither idle clip is playing. The state name is compared without regard to
    /// case, and a missing move component, figure or animation skips the check.
    /// </summary>
    protected void LocalIdleProcess()
    {
        if (null == localUnitMoveComponent)
            return;
        if (null == figure)
            return;
        if (null == figure.animation)
            return;
        if (localUnitMoveComponent.isMoveable && localUnitMoveComponent.isMoving)
            return;
        if (stateCurrent == null || System.String.Equals(stateCurrent.ToString(), "Idle", System.StringComparison.CurrentCultureIgnoreCase) == false)
            return;

        if (figure.animation.IsPlaying(IDLE_ANIMATION) || figure.animation.IsPlaying(BATTLE_IDLE_ANIMATION))
            return;
        
        if(Level.instance != null)
            StartAction("Animation", null, new object[] { BATTLE_IDLE_ANIMATION, 1.0f, 0.0f, 0.2f, false });
        else
            StartAction("Animation", null, new object[] { IDLE_ANIMATION, 1.0f, 0.0f, 0.2f, false });
    }
    /// <summary>
    /// Applies a pending destination once and clears the flag; Move passes it to the move component
    /// on this side.
    /// </summary>
    protected void LocalMoveProcess()
    {
        if (moveFlag == false)
            return;
        Move(moveDestination);
        moveFlag = false;
    }

    /// <summary>
    /// The replaying side hands the destination to the move component and does nothing if none
    /// exists; the sending side uses the base movement.
    /// </summary>
    public override void Move(Vector3 destination)
    {
        if (IsNetLocal())
        {
            if (localUnitMoveComponent != null)
            {
                localUnitMoveComponent.MoveProcess(destination);
            }
        }
        else
        {
            base.Move(destination);
        }
    }

    /// <summary>
    /// Servants post a destroy request first; SendDestroyServant returns at once on the replaying
    /// side. The HUD is then hidden, grid blocking is turned off, and the death sequence runs as a
    /// coroutine.
    /// </summary>
    public override void Dead(int i_iDeadSkillIndex, Avatar i_avatarCaster)
    {
        if (GetNetInfo().GetNetID().IsServant())
        {
            SendDestroyServant();
        }

        m_figure.EnableGridBlocker(false);

        if (isDestroyAvatarOnDead)
        {
            m_bKillingTimerOn = true;
        }
        if (null != avatarHUD)
        {
            avatarHUD.gameObject.SetActive(false);
        }
        if (null != figure)
        {
            figure.EnableGridBlocker(false);
        }
        StartCoroutine(Coroutine_NetDead());
    }

    /// <summary>
    /// Stops every action, locks state changes, pauses the controller and exits the current state
    /// before playing DIE001. After 1.5 seconds, an avatar flagged to be destroyed on death is
    /// removed. Any other non-player avatar waits another 2.5 seconds, 4 in all, so its effect can
    /// finish first. Player avatars are left in place.
    /// </summary>
    public System.Collections.IEnumerator Coroutine_NetDead()
    {
        StopActionAll();
        stateLock = true;
        if (m_avatarController != null)
            m_avatarController.Pause = true;

        if (null != m_stateCurrent)
        {
            m_stateCurrent.OnExitState();
            m_stateCurrent = null;
        }
        StartAction("Animation", null, new object[] { "DIE001", 1.0f, 3.0f, 0.0f, false });

        yield return new UnityEngine.WaitForSeconds(1.5f);

        if (isDestroyAvatarOnDead)
        {
            AvatarManager.instance.DestroyAvatar(this.gameObject);
        }
        else if (GetNetInfo().GetNetType() != NetInfo.Type.Player)
        {
            //★★★ 서번트가 등장하는 이펙트. 완전히 사라진 후에 Destory
            yield return new UnityEngine.WaitForSeconds(2.5f);

            AvatarManager.instance.DestroyAvatar(this.gameObject);
        }

        yield break;
    }

    /// <summary>
    /// Replaying side only. The first byte selects the handler, which reads the remaining fields in
    /// the order the matching Send method wrote them. DoneSkill, Stun, Knockback and unknown bytes
    /// match no case, so nothing more is read.
    /// </summary>
    public void RecvUnitPacket(Reader reader)
    {
        if (IsNetLocal() == false)
            return;

        byte command;
        reader.Read(out command);
        NetCommand_Type commandtype = (NetCommand_Type)command;

        switch (commandtype)
        {
            case NetCommand_Type.MoveToPosition:
                RecvUnitMovePacket(reader);
                break;
            case NetCommand_Type.UseSkill:
                RecvCastSkillStart(reader);
                break;
            case NetCommand_Type.ComboAttackStart:
                RecvComboAttackStart(reader);
                break;
            case NetCommand_Type.Sync:
                RecvUnitSyncPacket(reader);
                break;
        }
    }

    /// <summary>
    /// Clears moveFlag before building the packet, so each reservation is posted at most once.
    /// </summary>
    public void SendUnitMovePacket()
    {
        if (IsNetLocal() == true)
            return;

        if (AvatarNetInfo != null && moveFlag)
        {
            moveFlag = false;

            var pack = NetPlayManager.instance.NewAvatarPacket(AvatarNetInfo);
            if (pack != null)
            {
                pack.Write((byte)NetCommand_Type.MoveToPosition);
                pack.Write(moveDestination);
                NetPlayManager.Post(pack);
            }
        }
    }

    /// <summary>
    /// The replaying side reads the destination and starts moving toward it at once through
    /// MoveReservation.
    /// </summary>
    protected void RecvUnitMovePacket(Reader reader)
    {
        if (IsNetLocal() == false)
            return;
        
        Vector3 destination = Vector3.zero;
        reader.Read(out destination);
        MoveReservation(destination);
    }


    /// <summary>
    /// Snapshot of the values last posted in a sync packet; SendUnitSyncPacket compares against it
    /// to decide whether to send.
    /// </summary>
    private Vector3 OldSyncPosition = Vector3.zero;

    private float OldSyncMoveSpeed;
    private int OldHeroIndex;
    /// <summary>
    /// Distance in world units beyond which a received sync places the avatar directly before
    /// moving it.
    /// </summary>
    protected static float correctPositionBaseDistance = 6.0f;
    private Color OldEffectColor = new Color();

    /// <summary>
    /// Posts only when the avatar moved more than 1 unit or its move speed, hero index or effect
    /// color changed. Layout: Sync byte; a flag byte, followed by the hero index int and move speed
    /// float when either changed; a flag byte, followed by red, green and blue bytes when the color
    /// changed; then x, y, z as shorts. The snapshot is updated before the packet is built.
    /// </summary>
    public void SendUnitSyncPacket()
    {
        if (IsNetLocal() == true)
            return;

        if(AvatarNetInfo != null)
        {
            Vector3 currentPos = transform.position;
            bool moveChanged = (OldSyncPosition - currentPos).magnitude > 1.0f;
            bool orgMoveSpeed = OldSyncMoveSpeed != this.formula.currentStatus.moveSpeed;
            bool heroIndexChanged = OldHeroIndex != this.formula.currentStatus.playHeroInfo.recordHeroInfo.Index;
            // A null effect keeps effectChanged false and leaves the stored color unchanged.
            bool effectChanged = shaderColorPropertyEffect != null && OldEffectColor != shaderColorPropertyEffect.color;

            if(moveChanged || orgMoveSpeed || heroIndexChanged || effectChanged)
            {
                OldSyncPosition = currentPos;
                OldSyncMoveSpeed = this.formula.currentStatus.moveSpeed;
                OldHeroIndex = this.formula.currentStatus.playHeroInfo.recordHeroInfo.Index.Value;
                OldEffectColor = shaderColorPropertyEffect == null ? OldEffectColor : shaderColorPropertyEffect.color;

                var pack = NetPlayManager.instance.NewAvatarPacket(AvatarNetInfo);
                if (pack != null)
                {
                    pack.Write((byte)NetCommand_Type.Sync);
                    // Hero index and move speed travel together, so a change in either sends both.
                    if (heroIndexChanged || orgMoveSpeed)
                    {
                        pack.Write((byte)1);
                        pack.Write(this.formula.currentStatus.playHeroInfo.recordHeroInfo.Index.Value);
                        pack.Write(this.formula.currentStatus.moveSpeed);
                    }
                    else
                    {
                        pack.Write((byte)0);
                    }

                    if(effectChanged)
                    {
                        pack.Write((byte)1);
                        // Each channel is scaled to 0..255 and truncated: 0.5 becomes 127 and
                        // decodes as about 0.498.
                        pack.Write((byte)(shaderColorPropertyEffect.color.r * 255));
                        pack.Write((byte)(shaderColorPropertyEffect.color.g * 255));
                        pack.Write((byte)(shaderColorPropertyEffect.color.b * 255));
                    }
                    else
                    {
                        pack.Write((byte)0);
                    }

                    // Coordinates are sent in tenths of a unit, truncated toward zero, so 12.37
                    // becomes 123 and decodes as 12.3. Values beyond about ±3276.7 do not fit in a
                    // short.
                    short x = (short)(currentPos.x * 10);
                    short y = (short)(currentPos.y * 10);
                    short z = (short)(currentPos.z * 10);

                    pack.Write(x);
                    pack.Write(y);
                    pack.Write(z);
                    
                    NetPlayManager.Post(pack);
                }
            }
        }
    }

    /// <summary>
    /// Reads every field before any early return, so the reader stays aligned even when netFormula
    /// is null or the position is ignored. The position is skipped while a move is pending or when
    /// it lies within 0.1 units. Beyond correctPositionBaseDistance the avatar is placed there
    /// directly; in every case it then moves there through MoveReservation. So 8 units away snaps
    /// and then moves, while 3 units away just moves.
    /// </summary>
    protected void RecvUnitSyncPacket(Reader reader)
    {
        if (IsNetLocal() == false)
            return;

        byte command;
        reader.Read(out command);

        if(command == 1)
        {
            int heroIndex;
            reader.Read(out heroIndex);
            float orgMoveSpeed;
            reader.Read(out orgMoveSpeed);
            if (netFormula != null)
                netFormula.NetSync(heroIndex, orgMoveSpeed);
        }

        byte effectState;
        reader.Read(out effectState);
        if (effectState == 1)
        {
            byte red;
            reader.Read(out red);
            byte green;
            reader.Read(out green);
            byte blue;
            reader.Read(out blue);
            Color effectColor = new Color(red / 255.0f, green / 255.0f, blue / 255.0f);
            if (netFormula != null)
                netFormula.avatar.shaderColorPropertyEffect.SetColor(effectColor);
        }

        short tempX;
        reader.Read(out tempX);
        short tempY;
        reader.Read(out tempY);
        short tempZ;
        reader.Read(out tempZ);

        Vector3 position = new Vector3(tempX / 10.0f, tempY / 10.0f, tempZ / 10.0f);

        // A pending reserved move takes precedence over the synced position.
        if (moveFlag)
            return;
        float distance = Vector3.Distance(position, this.transform.position);
        if (Vector3.Distance(position, this.transform.position) < 0.1f)
            return;

        // 보정
        if (distance > correctPositionBaseDistance)
        {
            this.transform.position = position;
        }
        MoveReservation(position);
    }
    
    /// <summary>
    /// Wire ids for state names, mirrored by StateIDToString, so the two tables must change
    /// together. Matching is case-sensitive and any other name maps to 0, which the receiver turns
    /// into null and LocalCastSkill ignores.
    /// </summary>
    byte StateNameToID(string stateName)
    {
        switch(stateName)
        {
            case "ComboAttack":
                return 1;
            case "damage":
                return 2;
            case "DemageDead":
                return 3;
            case "damagehigh":
                return 4;
            case "damagelow":
                return 5;
            case "knockback":
                return 6;
            case "nocancel":
                return 7;
            case "Skill":
                return 8;
            case "stun":
                return 9;
        }
        return 0;
    }
    
    /// <summary>
    /// Inverse of StateNameToID; 0 and any unlisted id give null.
    /// </summary>
    string StateIDToString(byte id)
    {
        switch (id)
        {
            case 1:
                return "ComboAttack";
            case 2:
                return "damage";
            case 3:
                return "DemageDead";
            case 4:
                return "damagehigh";
            case 5:
                return "damagelow";
            case 6:
                return "knockback";
            case 7:
                return "nocancel";
            case 8:
                return "Skill";
            case 9:
                return "stun";
        }
        return null;
    }

    /// <summary>
    /// Sending side only. Layout: UseSkill byte, state id byte, skill index int, action index int,
    /// position as three shorts in tenths, y rotation float, touch position Vector3. Only the yaw
    /// of the local rotation is sent.
    /// </summary>
    public void SendCastSkillStart(string stateName, int skillIndex, int actionIndex, Vector3 skillTouchPosition)
    {
        if (IsNetLocal())
            return;

        if (AvatarNetInfo != null)
        {
            Writer pack = NetPlayManager.instance.NewAvatarPacket(AvatarNetInfo);
            if (pack != null)
            {
                pack.Write((byte)NetCommand_Type.UseSkill);
                pack.Write(StateNameToID(stateName));
                pack.Write(skillIndex);
                pack.Write(actionIndex);

                short x = (short)(this.gameObject.transform.position.x * 10);
                short y = (short)(this.gameObject.transform.position.y * 10);
                short z = (short)(this.gameObject.transform.position.z * 10);

                pack.Write(x);
                pack.Write(y);
                pack.Write(z);
                Vector3 eulerAngles = this.gameObject.transform.localRotation.eulerAngles;
                pack.Write(eulerAngles.y);
                pack.Write(skillTouchPosition);

                NetPlayManager.Post(pack);
            }
        }
    }
    /// <summary>
    /// Reads the UseSkill layout, sets rotation and position to the sender's values at once, then
    /// casts with this avatar as caster.
    /// </summary>
    protected void RecvCastSkillStart(Reader reader)
    {
        if (IsNetLocal() == false)
            return;

        byte stateId;
        int skillIndex;
        int actionIndex;

        reader.Read(out stateId);
        reader.Read(out skillIndex);
        reader.Read(out actionIndex);

        short tempX;
        reader.Read(out tempX);

        short tempY;
        reader.Read(out tempY);

        short tempZ;
        reader.Read(out tempZ);

        Vector3 tempPosition = new Vector3(tempX / 10.0f, tempY / 10.0f, tempZ / 10.0f);

        float yRotation;
        reader.Read(out yRotation);
        Quaternion tempRotation = Quaternion.Euler(0, yRotation, 0);
        Vector3 skillTouchPosition;
        reader.Read(out skillTouchPosition);

        this.gameObject.transform.localRotation = tempRotation;
        this.gameObject.transform.position = tempPosition;
        LocalCastSkill(StateIDToString(stateId), skillIndex, actionIndex, this, skillTouchPosition);
    }

    /// <summary>
    /// Same layout as the skill packet without the state id byte. The combo index is sent
    /// unwrapped, and the receiver wraps it by its own list length.
    /// </summary>
    public void SendComboAttackStart(int comboAttackIndex, int actionIndex, Vector3 skillTouchPosition)
    {
        if (IsNetLocal())
            return;

        if (AvatarNetInfo != null)
        {
            Writer pack = NetPlayManager.instance.NewAvatarPacket(AvatarNetInfo);
            if (pack != null)
            {
                pack.Write((byte)NetCommand_Type.ComboAttackStart);
                pack.Write(comboAttackIndex);
                pack.Write(actionIndex);

                short x = (short)(this.gameObject.transform.position.x * 10);
                short y = (short)(this.gameObject.transform.position.y * 10);
                short z = (short)(this.gameObject.transform.position.z * 10);

                pack.Write(x);
                pack.Write(y);
                pack.Write(z);
                Vector3 eulerAngles = this.gameObject.transform.localRotation.eulerAngles;
                pack.Write(eulerAngles.y);

                pack.Write(skillTouchPosition);

                NetPlayManager.Post(pack);
            }
        }
    }
    /// <summary>
    /// Unlike the skill path, rotation is set at once but the position is reached with a 0.2-second
    /// slight move instead of a jump. The combo then starts with this avatar as caster.
    /// </summary>
    private void RecvComboAttackStart(Reader reader)
    {
        if (IsNetLocal() == false)
            return;

        int comboAttackIndex;
        int actionIndex;
        reader.Read(out comboAttackIndex);
        reader.Read(out actionIndex);

        short tempX;
        reader.Read(out tempX);

        short tempY;
        reader.Read(out tempY);

        short tempZ;
        reader.Read(out tempZ);
        Vector3 tempPosition = new Vector3(tempX / 10.0f, tempY / 10.0f, tempZ / 10.0f);

        float yRotation;
        reader.Read(out yRotation);

        Quaternion tempRotation = Quaternion.Euler(0, yRotation, 0);
        Vector3 skillTouchPosition;
        reader.Read(out skillTouchPosition);

        this.gameObject.transform.localRotation = tempRotation;
        
        SlightMove(tempPosition, tempRotation, 0.2f);

        CastComboAttackSetTarget(comboAttackIndex, actionIndex, this, skillTouchPosition);
    }

    /// <summary>
    /// Sending side only; NetPlayManager builds the packet from the hero's char_no and the
    /// tag-skill flag.
    /// </summary>
    public void SendTagHero(long tagCharNo, bool castTagSkill)
    {
        if (IsNetLocal())
            return;

        if (AvatarNetInfo != null)
        {
            var pack = NetPlayManager.instance.NewChangeHeroPacket(AvatarNetInfo, tagCharNo, castTagSkill);
            if (pack != null)
            {
                NetPlayManager.Post(pack);
            }
        }
    }
    /// <summary>
    /// Walks the formula's statuses and tags the first hero whose char_no matches; with no match or
    /// a null formula nothing happens.
    /// </summary>
    public void RecvTagHero(Reader reader, long tagCharNo, bool castTagSkill)
    {
        if (formula != null)
        {
            var statusEnumerator = formula.statusEnumerator;
            while (statusEnumerator.MoveNext())
            {
                var status = statusEnumerator.Current;
                if (status.Value.playHeroInfo.char_no == tagCharNo)
                {
                    NetTagHero(status.Value.playHeroInfo, castTagSkill);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Sending side only; passes this avatar's NetInfo and hero index ahead of the caster's NetInfo
    /// to NetPlayManager.DamagePacket.
    /// </summary>
    public void SendDamage(NetInfo casterNetInfo, long heroIndex, float damage, bool critical, int formulaValue)
    {
        if (IsNetLocal())
            return;

        if (AvatarNetInfo != null)
        {
            NetPlayManager.instance.DamagePacket(AvatarNetInfo, heroIndex, casterNetInfo, damage, critical, formulaValue);
        }
    }
    /// <summary>
    /// Shows HUD feedback and applies damage received for this avatar. A sending-side AI servant
    /// whose total hp reached zero first asks for its own destruction. Negative damage picks a
    /// color from the caster, zero damage only shows block feedback and returns, and positive
    /// damage stays green.
    /// </summary>
    public void RecvDamage(Avatar_NetRaid casterAvatarNet, float damage, int totalHP, bool critical, Formula.eValue formulaValue)
    {
        if (IsNetLocal() == false && totalHP <= 0 && GetNetInfo().GetNetType() == NetInfo.Type.AIServant)
            SendDestroyServant();

        if (netFormula != null)
        {
            string prefabPath = "Prefabs/UI/UI_HUD_Text_Damage";
            Color damageColor = Color.green;

            // With a caster, a target in the same group as the player's avatar shows red.
            // Otherwise the text is white, or yellow in the critical prefab, and bossdamage_add
            // overrides the color with magenta while keeping the prefab. So damage -120, critical,
            // with bossdamage_add on another group gives magenta text in the critical prefab.
            // Without a caster the text stays green.
            if (damage < 0)
            {
                if (casterAvatarNet != null)
                {
                    if (Group == AvatarManager.instance.avatarPlayer.Group)
                    {
                        damageColor = Color.red;
                    }
                    else
                    {
                        if (critical)
                        {
                            damageColor = Color.yellow;
                            prefabPath = "Prefabs/UI/UI_HUD_Text_Damage_Critical";
                        }
                        else
                        {
                            damageColor = Color.white;
                        }
                        if (formulaValue == Formula.eValue.bossdamage_add)
                            damageColor = Color.magenta;
                    }
                }
            }
            else
            {
                // Zero damage: comboattackblock_rate flashes the hit shader and shows the
                // combo-block text. knockbackActionBlock tints black and blue and shows its own
                // text. Either way the method returns before OnProcessDamage and the caster
                // callback.
                if (damage == 0)
                {
                    if (Group == Avatar.eGroup.Enemy || IsNetLocal() == false)
                    {
                        if (formulaValue == Formula.eValue.comboattackblock_rate)
                        {
                            netFormula.avatar.shaderColorPropertyHit.Activate();
                            UI_HUD_Facade.Create_UI_HUD_Text(prefabPath,
                                this.figure.targetingPivotTransform, this.height,
                                LocaleString.Find("Level.FormulaStatus.ComboAttackBlock"), damageColor);
                        }
                        else if (formulaValue == Formula.eValue.knockbackActionBlock)
                        {
                            netFormula.avatar.shaderColorPropertyHit.SetColor(Color.black);
                            netFormula.avatar.shaderColorPropertyEffect.color = new Color(0.090196f, 0.443137f, 0.929411f);
                            netFormula.avatar.shaderColorPropertyEffect.Activate();
                            UI_HUD_Facade.Create_UI_HUD_Text(prefabPath,
                                this.figure.targetingPivotTransform, this.height,
                                LocaleString.Find("Level.FormulaStatus.KnockBackBlock"), new Color(0.090196f, 0.443137f, 0.929411f));
                        }
                    }
                    return;
                }
            }

            // Damage numbers are shown only for enemies and for sending-side avatars.
            if (Group == Avatar.eGroup.Enemy || IsNetLocal() == false)
            {
                string hudText = Formula.GetSkillEffectHUD(Formula.eValue.hp, damage);
                UI_HUD_Facade.Create_UI_HUD_Text(prefabPath,
                    this.figure.targetingPivotTransform, this.height,
                    hudText, damageColor);
            }

            // Passes the damage and total hp to the formula. Afterwards, if the caster is on the
            // sending side, its formula is told of the hit.
            netFormula.OnProcessDamage(casterAvatarNet, damage, totalHP);
        }

        // 상대방의 공격력을 위해서.
        if (casterAvatarNet != null && casterAvatarNet.IsNetLocal() == false)
        {
            if (casterAvatarNet.netFormula != null)
                casterAvatarNet.netFormula.OnHitNetAvatar(this, damage, formulaValue);
        }
    }
    /// <summary>
    /// Sending side only; forwards the heal to NetPlayManager.HealPacket.
    /// </summary>
    public void SendHeal(NetInfo casterNetInfo, long heroIndex, float heal)
    {
        if (IsNetLocal())
            return;

        if (AvatarNetInfo != null)
        {
            NetPlayManager.instance.HealPacket(AvatarNetInfo, heroIndex, casterNetInfo, heal);
        }
    }
    /// <summary>
    /// Shows green heal text and overwrites hp with totalHP rather than adding the heal amount.
    /// Servants use their current status. Other avatars update the first status whose char_no
    /// equals heroIndex; with no match, nothing is shown.
    /// </summary>
    public void RecvHeal(long heroIndex, float heal, int totalHP)
    {
        if (GetNetInfo().GetNetID().IsServant())
        {
            Formula_Status status = netFormula.currentStatus;
            if (status != null)
            {
                string hudText = Formula.GetSkillEffectHUD(Formula.eValue.hp, heal);
                UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage",
                    this.figure.targetingPivotTransform, this.height,
                    hudText, Color.green);
                status.hp = totalHP;
            }
        }
        else
        {
            foreach (var status in netFormula.statuses)
            {
                if (status.playHeroInfo.char_no == heroIndex)
                {
                    string hudText = Formula.GetSkillEffectHUD(Formula.eValue.hp, heal);
                    UI_HUD_Facade.Create_UI_HUD_Text("Prefabs/UI/UI_HUD_Text_Damage",
                        this.figure.targetingPivotTransform, this.height,
                        hudText, Color.green);
                    status.hp = totalHP;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Sending side only. Looks up the hero record and builds a temporary Formula at this avatar's
    /// level and upgrade level to get its max hp, then posts a spawn request with it. No avatar is
    /// created here, so the method returns null in every case, including a missing record or
    /// NetInfo.
    /// </summary>
    public Avatar_NetRaid SendSpawnNetAvatar(int avatarIndex, Avatar.eGroup group, Vector3 position, float avatarDuration,
        float startDelayTime, Remote_Spawn.eAvatarType AvatarType, float yRotationAngle, float zDistance, string remoteName)
    {
        if (IsNetLocal())
            return null;

        if (AvatarNetInfo != null)
        {
            Record_Hero_Info avatarInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", avatarIndex) as Record_Hero_Info;

            if (avatarInfo == null)
            {
                return null;
            }

            Play_Hero_Info playHeroInfo = new Play_Hero_Info();
            playHeroInfo.recordHeroInfo = avatarInfo;
            playHeroInfo.char_no = 0;
            playHeroInfo.level = formula.currentStatus.level;
            playHeroInfo.upgradeLevel = formula.currentStatus.upgradeLevel;
            playHeroInfo.recordHeroInfo = avatarInfo;

            Formula tempHero = new Formula(playHeroInfo);

            tempHero.currentStatus.Refresh();
            NetPlayManager.instance.SpawnServantPacket(AvatarNetInfo, avatarIndex, group, avatarDuration, startDelayTime,
                tempHero.currentStatus.maxHp, formula.currentStatus.level, formula.currentStatus.upgradeLevel, 
                position, AvatarType, yRotationAngle, zDistance, remoteName);
        }
        return null;
    }
    /// <summary>
    /// Delegates spawning to the active net game mode, passing this avatar; without a game mode it
    /// does nothing.
    /// </summary>
    public void RecvSpawnAvatar(NetGameAIUnitInfo unitInfo)
    {
        if (NetPlayManager.instance.GetCurrentNetGameMode() != null)
        {
            NetPlayManager.instance.GetCurrentNetGameMode().SpawnNetAvatar(this, unitInfo);
        }
    }

    /// <summary>
    /// Sending side only; posts a destroy request for this servant's NetInfo.
    /// </summary>
    public void SendDestroyServant()
    {
        if (IsNetLocal())
            return;

        NetPlayManager.instance.DestoryServantPacket(AvatarNetInfo);
    }
    /// <summary>
    /// Unregisters the NetInfo first. The avatar is then removed through its remote spawner if it
    /// has one, otherwise directly. There is no role check.
    /// </summary>
    public void RecvDestroyServant()
    {
        NetPlayManager.instance.RemoveNetUnitInfo(GetNetInfo());

        if (remoteSpawn != null)
        {
            remoteSpawn.ForceRemoteDestroy();
        }
        else
        {
            AvatarManager.instance.DestroyAvatar(this.gameObject);
        }
    }
    /// <summary>
    /// Only the replaying side destroys the avatar when its user leaves.
    /// </summary>
    public void RecvLeaveUser()
    {
        if (IsNetLocal() == false)
            return;

        AvatarManager.instance.DestroyAvatar(this.gameObject);
    }

    /// <summary>
    /// Updates the first status with a matching char_no: max hp is set first, then hp is
    /// overwritten with currentHp. With no match, nothing changes.
    /// </summary>
    public void SettingMaxHP(long charNo, int maxHp, int currentHp)
    {
        foreach(var status in netFormula.statuses)
        {
            if(status.playHeroInfo.char_no == charNo)
            {
                status.SetMaxHP(maxHp);
                status.hp = currentHp;
                break;
            }
        }
    }
}
