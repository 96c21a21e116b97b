/*
 * Spawns an avatar from the casting avatar, either when the remote initializes or, with
 * activateOnDestroy, when its object is destroyed. Arena net mode uses NetSpawn, which builds a
 * networked marionette for an Avatar_NetPlayer caster. Otherwise Spawn creates a local unit, or
 * for a non-local net remote only sends a spawn request. Both creating paths copy the caster's
 * rune and equipment values and place the avatar with FindValidSpawnPosition. They then apply bomb
 * or turret placement, an optional lifetime timer and, for Party avatars, a follow component.
 * m_bSpawnComplete is set only at the end of a finished spawn.
 */
using UnityEngine;

public class Remote_Spawn : Remote
{
    /// <summary>
    /// Selects the placement branch. BombAvatar uses an offset point tied to the caster and
    /// reparents this remote under the avatar. TurretAvatar places it on a circle around the
    /// caster. None leaves it at the FindValidSpawnPosition result.
    /// </summary>
    public enum eAvatarType : byte
    {
        None = 0,
        BombAvatar = 1,
        TurretAvatar = 2,
    }

    /// <summary>
    /// Key into Table_Hero_Info for the spawned avatar's record.
    /// </summary>
    [SerializeField]
    int     avatarIndex = 0;
    /// <summary>
    /// Lifetime of the spawned avatar in seconds, enforced through AvatarTimerComponent. At or
    /// below Utils.Epsilon, no timer is attached.
    /// </summary>
    [SerializeField]
    float   avatarDuration = 0;
    /// <summary>
    /// When false, the avatar joins the other side: a Party caster yields an Enemy avatar, and any
    /// other group yields a Party avatar.
    /// </summary>
    [SerializeField]
    bool    sameGroup = true;
    /// <summary>
    /// Chooses whether spawning happens in InitializeRemote or in OnDestroy. For a given setting
    /// only one of the two spawns.
    /// </summary>
    [SerializeField]
    bool    activateOnDestroy = false;
    [SerializeField]
    GameObject      spawnFx;
    [SerializeField]
    GameObject      avatarFxOnDestroy;

    [SerializeField]
    protected eAvatarType       AvatarType;

    /// <summary>
    /// Angle in degrees and distance from the caster. The bomb and turret cases interpret the angle
    /// differently; see the two switch cases.
    /// </summary>
    [SerializeField]
    protected float             yRotationAngle;
    [SerializeField]
    protected float             zDistance;
    /// <summary>
    /// Handed to bomb and turret avatars and to the network request. This component never waits on
    /// it itself.
    /// </summary>
    [SerializeField]
    protected float             startDelayTime;

    /// <summary>
    /// Created only for bomb spawns, as a child of the caster. OnDestroy removes it.
    /// </summary>
    GameObject spawnPoint;
    /// <summary>
    /// Stops Spawn and NetSpawn from running twice. Every early exit leaves it false.
    /// </summary>
    bool       m_bSpawnComplete = false;

    public int SpawnAvatarIndex
    {
        get { return avatarIndex; }
    }

    public float AvatarDuration
    {
        get { return avatarDuration; }
    }

    public GameObject SpawnFx
    {
        get { return spawnFx; }
    }

    public bool IsSpawnBombAvatar
    {
        get
        {
            if(AvatarType == eAvatarType.BombAvatar)
                return true;

            return false;
        }
    }

    public bool IsSpawnTurretAvatar
    {
        get
        {
            if(AvatarType == eAvatarType.TurretAvatar)
                return true;

            return false;
        }
    }

    public GameObject AvatarFxOnDestroy
    {
        get { return avatarFxOnDestroy; }
    }

    public override void InitializeRemote()
    {
        base.InitializeRemote();        

        if(activateOnDestroy == false)
        {
            if(StartLevel_Info.arenaNetMode == true)    NetSpawn();
            else Spawn();
        }
    }

    /// <summary>
    /// Unity calls this when the object is destroyed. That includes a bomb spawn, because this
    /// remote is reparented under the bomb avatar and children are destroyed with their parent.
    /// </summary>
    void OnDestroy()
    {       
        if(activateOnDestroy == true)
        {
            if(StartLevel_Info.arenaNetMode == true)    NetSpawn();
            else Spawn();
        }

        if(spawnPoint != null)
            Destroy(spawnPoint);
    }

    void Spawn()
    {
        if(m_bSpawnComplete) 
            return;

        if(Level.instance == null)
            return;

        // Aborts unless the whole caster chain down to the rune values exists, because the copy
        // further down reads all of it.
        if(null == m_avatarRemote || null == m_avatarRemote.avatarCaster || m_avatarRemote.avatarCaster.formula == null || m_avatarRemote.avatarCaster.formula.currentStatus == null || m_avatarRemote.avatarCaster.formula.currentStatus.formulaValueRune == null)
            return;

        // No spawn while the caster reports an application quit.
        if(m_avatarRemote.avatarCaster.ApplicationQuitEvent == true)
            return;
            
        if(null != spawnFx)
        {
            if(null != Level.instance && null != Level.instance.levelObjectRoot)
            {
                // The prefab field is replaced by the instance, so SpawnFx afterwards returns the
                // placed effect. Without a level object root the whole spawn is abandoned.
                spawnFx = Instantiate(spawnFx) as GameObject;
                spawnFx.transform.parent = Level.instance.levelObjectRoot.transform;
                spawnFx.transform.position = gameObject.transform.position;
                spawnFx.transform.rotation = gameObject.transform.rotation;
            }
            else
            {
                return;
            }
        }

        if(null == m_avatarRemote || null == m_avatarRemote.avatarCaster)
            return;

        // A net remote never creates the avatar here. A non-local one sends the request through an
        // Avatar_NetRaid caster, and a local one just returns. Neither case marks the spawn
        // complete.
        if(IsNetRemote())
        {
            if(IsNetLocal() == false)
            {
                if(m_avatarRemote != null && m_avatarRemote.avatarCaster != null)
                {
                    Avatar_NetRaid avatarNetRaid = m_avatarRemote.avatarCaster as Avatar_NetRaid;
                    if(avatarNetRaid != null)
                    {
                        Avatar.eGroup spawnGroup = m_avatarRemote.avatarCaster.Group;
                        if(sameGroup == false)
                        {
                            if(spawnGroup == Avatar.eGroup.Party)   spawnGroup = Avatar.eGroup.Enemy;
                            else                                    spawnGroup = Avatar.eGroup.Party;
                        }

                        // The request carries the validated position for bomb and plain spawns.
                        // For turrets it is replaced by the same circle position the local path
                        // uses.
                        Vector3 netSpawnPosition = FindValidSpawnPosition();
                        switch(AvatarType)
                        {
                        case eAvatarType.TurretAvatar:
                            // Angle in degrees on the XZ plane around the caster, at the caster's
                            // height. For example, yRotationAngle 90 and zDistance 2 put the
                            // turret about 2 units along +Z from the caster.
                            float x = Mathf.Cos(yRotationAngle * Mathf.PI / 180f) * zDistance + m_avatarRemote.avatarCaster.transform.position.x;
                            float z = Mathf.Sin(yRotationAngle * Mathf.PI / 180f) * zDistance + m_avatarRemote.avatarCaster.transform.position.z;
                            Vector3 vAvatarPos = new Vector3(x, m_avatarRemote.avatarCaster.transform.position.y, z);
                            netSpawnPosition = vAvatarPos;
                            break;
                        }

                        avatarNetRaid.SendSpawnNetAvatar(avatarIndex, spawnGroup, netSpawnPosition, avatarDuration, startDelayTime, AvatarType, yRotationAngle, zDistance, gameObject.name);
                    }
                }
            }
            return;
        }

        // An unknown avatarIndex ends the spawn without marking it complete.
        Record_Hero_Info recHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", avatarIndex) as Record_Hero_Info;
        if(recHeroInfo == null)
            return;

        Play_Hero_Info play_mop_Info = new Play_Hero_Info();
        play_mop_Info.recordHeroInfo = recHeroInfo;
        play_mop_Info.char_no = 0;
        play_mop_Info.level = m_avatarRemote.avatarCaster.formula.currentStatus.level;
        play_mop_Info.upgradeLevel = m_avatarRemote.avatarCaster.formula.currentStatus.upgradeLevel;

        Avatar avatar = null;

        Avatar.eGroup spawnGroup2 = m_avatarRemote.avatarCaster.Group;
        if(sameGroup == false)
        {
            if(spawnGroup2 == Avatar.eGroup.Party)   spawnGroup2 = Avatar.eGroup.Enemy;
            else                                     spawnGroup2 = Avatar.eGroup.Party;
        }

        // Party spawns get a friend controller. Any other resulting group is created as Enemy with
        // a unit controller.
        if(spawnGroup2 == Avatar.eGroup.Party)
        {
            avatar = AvatarManager.instance.CreateArenaUnit(play_mop_Info, Avatar.eGroup.Party, new AvatarController_Friend(), Level.instance.levelObjectRoot.transform, true);
        }
        else
        {
            avatar = AvatarManager.instance.CreateArenaUnit(play_mop_Info, Avatar.eGroup.Enemy, new AvatarController_Unit(), Level.instance.levelObjectRoot.transform, true);
        }

        // Copies the caster's rune and equipment values and recomputes the status. It then sets hp
        // to the maxHp as it stands after that refresh, so the avatar starts at full health.
        avatar.formula.currentStatus.formulaValueRune.CopyValue(m_avatarRemote.avatarCaster.formula.currentStatus.formulaValueRune, false);
        avatar.formula.currentStatus.formulaValueEquipment.CopyValue(m_avatarRemote.avatarCaster.formula.currentStatus.formulaValueEquipment, true);
        avatar.formula.currentStatus.Refresh();
        avatar.formula.currentStatus.hp = avatar.formula.currentStatus.maxHp;


        // Plain spawns stay here; the bomb and turret cases below overwrite the position.
        Vector3 spawnPosition = FindValidSpawnPosition();
        avatar.gameObject.transform.position = spawnPosition;

        switch(AvatarType)
        {
        case eAvatarType.BombAvatar:
            // The offset point is a child of the caster, rotated yRotationAngle about its up axis
            // and pushed zDistance along its own forward. Angle 0 and zDistance 3 put it 3 units
            // in front of the caster.
            spawnPoint = new GameObject("SpawnPoint");      
            spawnPoint.transform.parent = m_avatarRemote.avatarCaster.gameObject.transform;
            spawnPoint.transform.localPosition = Vector3.zero;
            spawnPoint.transform.localRotation = Quaternion.identity;
            spawnPoint.transform.Rotate(spawnPoint.transform.up, yRotationAngle);           
            spawnPoint.transform.position = spawnPoint.transform.position + spawnPoint.transform.forward * zDistance;      
            
            avatar.gameObject.transform.position = spawnPoint.transform.position;
            avatar.gameObject.transform.rotation = m_avatarRemote.avatarCaster.transform.rotation;
            avatar.spawnAvatarPoint = spawnPoint;
            avatar.startAvatarDelayTime = startDelayTime;
            avatar.remoteSpawn = this;

            // This remote becomes a child of the bomb avatar at its origin. It travels with the
            // avatar and is destroyed with it, which fires OnDestroy.
            gameObject.transform.parent = avatar.gameObject.transform;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localRotation = Quaternion.identity;

            m_avatarRemote.bombAvatar = avatar;

            break;
        case eAvatarType.TurretAvatar:
            float x = Mathf.Cos(yRotationAngle * Mathf.PI / 180f) * zDistance + m_avatarRemote.avatarCaster.transform.position.x;
            float z = Mathf.Sin(yRotationAngle * Mathf.PI / 180f) * zDistance + m_avatarRemote.avatarCaster.transform.position.z;
            Vector3 vAvatarPos = new Vector3(x, m_avatarRemote.avatarCaster.transform.position.y, z);
            avatar.gameObject.transform.position = vAvatarPos;                
            avatar.gameObject.transform.rotation = m_avatarRemote.avatarCaster.transform.rotation;
            avatar.startAvatarDelayTime = startDelayTime;

            avatar.isTurretAvatar = true;
            break;
        }

        avatar.fxOnDestroy = avatarFxOnDestroy;

        if(avatarDuration > Utils.Epsilon)
        {
            AvatarTimerComponent avatarTimer = avatar.gameObject.AddComponent("AvatarTimerComponent") as AvatarTimerComponent;
            avatarTimer.avatarDuration = avatarDuration;
        }
        
        // The follow component is attached only when the final group is Party, whichever way that
        // group was chosen.
        if(spawnGroup2 == Avatar.eGroup.Party)
        {
            AvatarFollowPlayerComponent followPlayerComponent = avatar.gameObject.AddComponent<AvatarFollowPlayerComponent>();
            if(null != followPlayerComponent)
            {
                followPlayerComponent.teleportBaseDistance = 12f;
                followPlayerComponent.checkTerm = 1f;
            }
        }

        avatar.formula.CreateSpawnSkillEffect(null);

        m_bSpawnComplete = true;      
    }

    /// <summary>
    /// Arena counterpart of Spawn. It needs an Avatar_NetPlayer caster and creates an
    /// Avatar_NetMarionette for it, passing the group chosen by sameGroup straight to the factory.
    /// </summary>
    void NetSpawn()
    {
        if(m_bSpawnComplete) 
            return;

        if(null == m_avatarRemote || null == m_avatarRemote.avatarCaster)
            return;

        if(null != spawnFx)
        {
            if(null != Level.instance && null != Level.instance.levelObjectRoot)
            {
                spawnFx = Instantiate(spawnFx) as GameObject;
                spawnFx.transform.parent = Level.instance.levelObjectRoot.transform;
                spawnFx.transform.position = gameObject.transform.position;
                spawnFx.transform.rotation = gameObject.transform.rotation;
            }
            else
            {
                return;
            }
        }

        Record_Hero_Info recHeroInfo = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", avatarIndex) as Record_Hero_Info;
        if(recHeroInfo == null)
            return;

        if(null == m_avatarRemote.avatarCaster)
            return;

        // A caster that is not an Avatar_NetPlayer ends the call without spawning or marking
        // completion.
        Avatar_NetPlayer netPlayer = m_avatarRemote.avatarCaster as Avatar_NetPlayer;
        if(netPlayer == null)
            return;

        Play_Hero_Info play_hero_Info = new Play_Hero_Info();
        play_hero_Info.recordHeroInfo = recHeroInfo;
        play_hero_Info.char_no = 0;
        play_hero_Info.level = m_avatarRemote.avatarCaster.formula.currentStatus.level;
        play_hero_Info.upgradeLevel = m_avatarRemote.avatarCaster.formula.currentStatus.upgradeLevel;

        Avatar.eGroup groupType = m_avatarRemote.avatarCaster.Group;
        if(sameGroup == false)
        {
            if(groupType == Avatar.eGroup.Party)   groupType = Avatar.eGroup.Enemy;
            else                                   groupType = Avatar.eGroup.Party;
        }

        Avatar_NetMarionette avatar = AvatarManager.instance.CreateArenaNetMarionette(netPlayer, play_hero_Info, new AvatarController_ArenaUnit(), Level.instance.levelObjectRoot.transform, groupType);
        avatar.formula.currentStatus.formulaValueRune.CopyValue(m_avatarRemote.avatarCaster.formula.currentStatus.formulaValueRune, false);
        avatar.formula.currentStatus.formulaValueEquipment.CopyValue(m_avatarRemote.avatarCaster.formula.currentStatus.formulaValueEquipment, true);
        avatar.formula.currentStatus.Refresh();
        avatar.formula.currentStatus.hp = avatar.formula.currentStatus.maxHp;

        Vector3 spawnPosition = FindValidSpawnPosition();
        avatar.gameObject.transform.position = spawnPosition;

        // Placement, timer and follow steps match Spawn.
        switch(AvatarType)
        {
        case eAvatarType.BombAvatar:
            spawnPoint = new GameObject("SpawnPoint");      
            spawnPoint.transform.parent = m_avatarRemote.avatarCaster.gameObject.transform;
            spawnPoint.transform.localPosition = Vector3.zero;
            spawnPoint.transform.localRotation = Quaternion.identity;
            spawnPoint.transform.Rotate(spawnPoint.transform.up, yRotationAngle);           
            spawnPoint.transform.position = spawnPoint.transform.position + spawnPoint.transform.forward * zDistance;      
            
            avatar.gameObject.transform.position = spawnPoint.transform.position;
            avatar.gameObject.transform.rotation = m_avatarRemote.avatarCaster.transform.rotation;
            avatar.spawnAvatarPoint = spawnPoint;
            avatar.startAvatarDelayTime = startDelayTime;
            avatar.remoteSpawn = this;

            gameObject.transform.parent = avatar.gameObject.transform;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localRotation = Quaternion.identity;

            m_avatarRemote.bombAvatar = avatar;

            break;
        case eAvatarType.TurretAvatar:
            float x = Mathf.Cos(yRotationAngle * Mathf.PI / 180f) * zDistance + m_avatarRemote.avatarCaster.transform.position.x;
            float z = Mathf.Sin(yRotationAngle * Mathf.PI / 180f) * zDistance + m_avatarRemote.avatarCaster.transform.position.z;
            Vector3 vAvatarPos = new Vector3(x, m_avatarRemote.avatarCaster.transform.position.y, z);
            avatar.gameObject.transform.position = vAvatarPos;                
            avatar.gameObject.transform.rotation = m_avatarRemote.avatarCaster.transform.rotation;
            avatar.startAvatarDelayTime = startDelayTime;

            avatar.isTurretAvatar = true;
            break;
        }

        avatar.fxOnDestroy = avatarFxOnDestroy;

        if(avatarDuration > Utils.Epsilon)
        {
            AvatarTimerComponent avatarTimer = avatar.gameObject.AddComponent("AvatarTimerComponent") as AvatarTimerComponent;
            avatarTimer.avatarDuration = avatarDuration;
        }
        
        if(groupType == Avatar.eGroup.Party)
        {
            AvatarFollowPlayerComponent followPlayerComponent = avatar.gameObject.AddComponent<AvatarFollowPlayerComponent>();
            if(null != followPlayerComponent)
            {
                followPlayerComponent.teleportBaseDistance = 12f;
                followPlayerComponent.checkTerm = 1f;
            }
        }

        avatar.formula.CreateSpawnSkillEffect(null);

        // The marionette's completion call receives the group opposite its own, plus this remote's
        // object name, the same name Spawn sends with its network request.
        groupType = avatar.Group == Avatar.eGroup.Party ? Avatar.eGroup.Enemy : Avatar.eGroup.Party;
        avatar.CompleteSpawnByRemoteSpawn(groupType, gameObject.name);

        m_bSpawnComplete = true;
    }

    /// <summary>
    /// Returns the remote's own position when the A* graph node under it is walkable or has tag 1.
    /// Otherwise, including when no node is found, it falls back to the caster's position, or to
    /// the remote's own position when there is no caster. For example, a remote over an unwalkable
    /// node with tag 0 spawns the avatar on the caster.
    /// </summary>
    protected Vector3 FindValidSpawnPosition()
    {
        Vector3 spawnPosition = gameObject.transform.position;
        if(m_avatarRemote != null && m_avatarRemote.avatarCaster != null)
            spawnPosition = m_avatarRemote.avatarCaster.transform.position;

        Pathfinding.GraphNode node = AstarPath.active.FindNode(gameObject.transform.position);
        if(node == null)
            return spawnPosition;

        if(node.Walkable == false && node.Tag != 1) 
            return spawnPosition;

        spawnPosition = gameObject.transform.position;

        return spawnPosition;
    }

    // Force remote destroy event.
    public void ForceRemoteDestroy()
    {
        // Lets other code end this remote at once by reporting destroy completion to
        // m_avatarRemote.
        m_avatarRemote.OnComplete_Destroy();    
    }   
}
