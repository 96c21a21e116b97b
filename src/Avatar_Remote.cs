/*
 * A spawned effect avatar tied to a caster. InitializeAvatar places it by its parent and position
 * modes, copies the caster's Group, starts Coroutine_Start for the delay and ground fx, and
 * initializes every Remote component on the object. Activate runs each action in
 * remoteInfo.ActionList through FormulaManager, using the networked calls when netRemote is set,
 * and returns the summed target count. The OnComplete_ hooks start Coroutine_Destroy when their
 * flag allows. That coroutine marks the state destroy, waits, spawns relay remotes, then destroys
 * the bomb avatar if one was assigned, otherwise this object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Adaptive.Foundation;

public class Avatar_Remote : Avatar
{
    /// <summary>
    /// alive is set by both InitializeAvatar overloads; destroy is set in Coroutine_Destroy and
    /// makes Activate and the OnComplete_ hooks return early.
    /// </summary>
    public enum eState
    {
        alive,
        destroy
    }

    public enum eParent
    {
        caster,
        ground
    }

    public enum ePosition
    {
        caster,
        touch,
        objectRadius,
        refreshTouch
    }

    /// <summary>
    /// Coroutine_Start waits this long, showing prefabDelayFx, only when the value is above
    /// Utils.Epsilon.
    /// </summary>
    public float startDelayTime;
	/// <summary>
	/// Passed to Coroutine_Destroy by every OnComplete_ hook; a value of 0 or less skips the wait.
	/// </summary>
	public float destroyDelayTime;
	public GameObject prefabGroundFx;
    public GameObject prefabActivateFx;
    public GameObject prefabDestroyFx;
    public GameObject prefabDelayFx;

	public eParent parent = eParent.ground;
    public ePosition position = ePosition.touch;

    public bool isDestroyOnCompleteDestroy = true;
	public bool isDestroyOnCompleteActivate = true;
	public bool isDestroyOnCompleteMove = true;

    /// <summary>
    /// Setting the caster also shares its formula reference, so Activate reads the caster's
    /// currentStatus; assigning null leaves formula unchanged.
    /// </summary>
    public Avatar avatarCaster
    {
        get
        {
            return m_avatarCaster;
        }

        set
        {
            m_avatarCaster = value;

			if(null != m_avatarCaster )
			{
            formula = m_avatarCaster.formula;
		}
	}
	}	protected Avatar m_avatarCaster;

	public Action_Info actionInfo;

	public Remote_Info remoteInfo;

	public eState state
	{
		get ;
		protected set ;
	}

	protected Vector3 m_vTargetPosition = Vector3.zero;
    public Vector3 targetPosition
	{
		get
		{
			return m_vTargetPosition;
		}
		set
		{
			m_vTargetPosition = value;
		}
	}

    protected GameObject fxDelay;
	protected GameObject fxGround;
    public float objectRadius;
    public string objectTag = string.Empty;
    public bool isRelayRemote;

    /// <summary>
    /// Set through SetNetRemote; when netRemote is true, Activate and Coroutine_Destroy use the Net
    /// variants of FormulaManager and AvatarManager calls.
    /// </summary>
    private bool netRemote = false;
    private bool netIsLocal = true;
    
    public void SetNetRemote(bool flag, bool isLocal)
	{
        netRemote = flag;
        netIsLocal = isLocal;
	}

    public override bool IsNetRemote()
    {
        return netRemote;
    }

    public override bool IsNetLocal()
    {
        return netIsLocal;
    }
	/// <summary>
	/// Assigned by BombAvatarFindRemoteComponent; when set, Coroutine_Destroy destroys this
	/// avatar's GameObject instead of the remote's own.
	/// </summary>
	protected Avatar m_bombAvatar = null;
	public Avatar bombAvatar
	{
			set
				{
						m_bombAvatar = value;
				}
	}
	/// <summary>
	/// avatarCaster must be assigned before this call, because rotation, the touch position and
	/// Group are read from it.
	/// </summary>
	public override void InitializeAvatar()
    {
		state = eState.alive;
        transform.localRotation = avatarCaster.transform.rotation;
		m_vTargetPosition = avatarCaster.skillTouchPosition;

		GameObject refGameObject = null;
		if(null != m_avatarCaster && null != m_avatarCaster.figure)
		{
			refGameObject = m_avatarCaster.figure.GetAttackSocket(( int )remoteInfo.AttackSocketIndex  );
		}

		switch(parent)
		{
		case eParent.caster:
			transform.position = Vector3.zero;

			if(null == refGameObject)
			{
				transform.parent = (avatarCaster).transform;
			}
			else
			{
				transform.parent = refGameObject.transform;
			}
			break;

		case eParent.ground:
            transform.parent = Level.instance.levelObjectRoot.transform;
			break;
		}

		// The position switch runs after parenting and sets the world position; the attack socket,
		// if found, takes priority over the caster's transform.
		switch(position)
		{
		case ePosition.caster:
			if(null == refGameObject)
			{
				transform.position = (avatarCaster).transform.position;
			}
			else
			{
				transform.position = refGameObject.transform.position;
			}
			break;

		case ePosition.touch:
			transform.position = m_vTargetPosition;
			break;

        case ePosition.objectRadius://radius
                
            // If the tag is empty or the radius is not above Utils.Epsilon, the position is left
            // unchanged; if no object carries the tag, the remote stays at the touch position.
            if (string.IsNullOrEmpty(objectTag) == false && objectRadius > Utils.Epsilon)
            {
                GameObject[] objectArray = GameObject.FindGameObjectsWithTag(objectTag);

                this.transform.position = m_vTargetPosition;
                if (objectArray.Length > 0)
                {
                    var index = UnityEngine.Random.Range(0, objectArray.Length);
                    GameObject go = objectArray[index];
                    Transform tr = go.transform;
                    // Spins the chosen tagged object itself around Y, and the rotation stays on
                    // it, so its forward axis gives a random heading; an object at the origin
                    // turned to face +x with a roll of 3 puts the remote at (3,0,0).
                    tr.Rotate(0, UnityEngine.Random.Range(0f, 360f), 0);
                    this.transform.position = tr.position + tr.forward * UnityEngine.Random.Range(0, objectRadius);
                    // Stores the chosen spot so targetPosition reports where the remote was
                    // actually placed.
                    m_vTargetPosition = transform.position;
                }
            }
			break;
			case ePosition.refreshTouch:
				// Follows the caster's current target at initialization time and falls back to the
				// stored touch position when there is none.
				if( null != m_avatarCaster.targetAvatar )
				{
					transform.position = m_avatarCaster.targetAvatar.transform.position;
				}
				else
				{
					transform.position = m_vTargetPosition;
				}
				break;
		}

		Group = m_avatarCaster.Group;

		StartCoroutine(Coroutine_Start());

		// Runs after placement, so each Remote's InitializeRemote sees the final transform and can
		// cache this Avatar_Remote.
		Remote[] remoteArray = gameObject.GetComponents<Remote>();
        for (int i = 0; i < remoteArray.Length; ++i)
		{
			remoteArray[i].InitializeRemote();
		}
	}

	/// <summary>
	/// Places the remote at the given pose without applying the parent or position modes;
	/// m_avatarCaster must already be set, because Group is read from it.
	/// </summary>
	public override void InitializeAvatar( Vector3 i_vPosition, Quaternion i_qLocalRotation )
	{
		state = eState.alive;
		gameObject.transform.position = i_vPosition;
		gameObject.transform.localRotation = i_qLocalRotation;
		targetPosition = i_vPosition;

		Group = m_avatarCaster.Group;

		StartCoroutine(Coroutine_Start());

		Remote[] remoteArray = gameObject.GetComponents<Remote>();
		for ( int i = 0; i < remoteArray.Length; ++i )
		{
			remoteArray[i].InitializeRemote();
		}
	}

	/// <summary>
	/// These empty overrides replace the base Avatar per-frame logic, so none of it runs for
	/// remotes.
	/// </summary>
	public override void Update()
	{

	}

	public override void FixedUpdate()
	{

	}

	/// <summary>
	/// Returns 0 without acting once destruction has begun or while Formula.pauseFormula is set.
	/// </summary>
	public override int Activate()
    {
        if(state == eState.destroy)
        {
            return 0;
        }

		if( Formula.pauseFormula )
		{
			return 0;
		}

        List<Avatar> avatarList = null;
        int iCount = 0;
        List<Avatar_NetRaid> avatarRaidList = null;
        // Counts are summed across actions: if two actions hit 3 and 0 targets, the result is 3,
        // and activate fx spawn only for the first action.
        for (int i = 0; i < remoteInfo.ActionList.Length ; ++i)
        {
            Action_Info info = remoteInfo.ActionList[i];
            int itemCount = 0;

            if (IsNetRemote())
			{
                avatarRaidList = FormulaManager.NetAction_ActivateForRemote(this, avatarCaster, info);
                itemCount = avatarRaidList.Count;
            }
            else
			{
                avatarList = FormulaManager.Action_ActivateForRemote(this, avatarCaster, info, actionInfo.LookAt);
                itemCount = avatarList.Count;
            }

			iCount += itemCount;

			if( itemCount > 0 )
			{
				// The type-skill follow-up reuses the same target list and runs only when the
				// caster's status has isTypeSkillCast set.
				if( formula.currentStatus.isTypeSkillCast )
				{
                    if (IsNetRemote())
                    {
                        FormulaManager.NetAction_ActivateForTypeSkill(avatarCaster, info, avatarRaidList);
                    }
                    else
                    {
                        FormulaManager.Action_ActivateForTypeSkill(avatarCaster, info, avatarList, actionInfo.LookAt);
                    }
				}
				if(null != prefabActivateFx)
				{
					GameObject activateFx = MonoBehaviour.Instantiate( prefabActivateFx ) as GameObject;

					// Falls back to this remote's transform when the caster has no figure, as in InitializeAvatar.
					GameObject refGameObject = (null != m_avatarCaster && null != m_avatarCaster.figure) ? m_avatarCaster.figure.GetAttackSocket(( int )remoteInfo.AttackSocketIndex  ) : null;
					if(null == refGameObject)
					{
						activateFx.transform.parent = transform;
					}
					else
					{
						activateFx.transform.parent = refGameObject.transform;
					}

					// Resetting the local pose puts the fx exactly at the socket or remote origin,
					// whatever the parent's scale or offset.
					activateFx.transform.localPosition = Vector3.zero;
					activateFx.transform.localRotation = Quaternion.identity;
				}
			}
        }

        return iCount;
	}

	/// <summary>
	/// Destroy fx is parented to this remote so it moves with it; once destruction is underway,
	/// repeated completion calls do nothing.
	/// </summary>
	public virtual void OnComplete_Destroy()
	{
		if(state == eState.destroy)
		{
			return;
		}

		if(isDestroyOnCompleteDestroy)
		{
			if(null != prefabDestroyFx)
			{
				GameObject destroyFx = MonoBehaviour.Instantiate( prefabDestroyFx ) as GameObject;
				destroyFx.transform.parent = transform;
				destroyFx.transform.localPosition = Vector3.zero;
				destroyFx.transform.localRotation = Quaternion.identity;
			}
			StartCoroutine(Coroutine_Destroy(destroyDelayTime));
		}
	}

	public virtual void OnComplete_Activate()
	{
		if(state == eState.destroy)
		{
			return;
		}

		if(isDestroyOnCompleteActivate)
		{
			StartCoroutine(Coroutine_Destroy(destroyDelayTime));
		}
	}

	public virtual void OnComplete_Move()
	{
		if(state == eState.destroy)
		{
			return;
		}

		if(isDestroyOnCompleteMove)
		{
			StartCoroutine(Coroutine_Destroy(destroyDelayTime));
		}
	}

	public IEnumerator Coroutine_Destroy(float i_fDelayTime)
	{
		// Ground fx is cleared before the state check, so even a repeated call removes it.
		if(null != fxGround)
		{
			GameObject.Destroy(fxGround);
			fxGround = null;
		}

		if(state == eState.destroy)
		{
			yield break;
		}

		// The state is set before the delay, so completion hooks and Activate called during the
		// wait return early.
		state = eState.destroy;

		if( i_fDelayTime > 0 )
		{
			yield return new WaitForSeconds( i_fDelayTime );
		}

		{
			// Only non-relay remotes spawn relays, which stops relays from chaining. Each
			// RemoteList entry flagged RelayRemote and not IgnoreActivateEvent spawns at this
			// remote's current position and local rotation.
			if(!isRelayRemote)
			{
                for (int i = 0; i < actionInfo.RemoteList.Length; ++i)
				{
                    Remote_Info relayInfo = actionInfo.RemoteList[i];
					if(relayInfo.RelayRemote && relayInfo.IgnoreActivateEvent == false)
					{
						if(IsNetRemote())
						{
							AvatarManager.instance.CreateNetRelayRemote( avatarCaster, actionInfo, relayInfo,  gameObject.transform.position, gameObject.transform.localRotation );
						}
						else
						{
							AvatarManager.instance.CreateRelayRemote( avatarCaster, actionInfo, relayInfo,  gameObject.transform.position, gameObject.transform.localRotation );
						}
					}
				}
			}
		}

		// Net-remote copies that are not local tell the bomb avatar, if it is an Avatar_NetRaid,
		// to send its servant destroy before it is removed.
		if(IsNetRemote() && IsNetLocal() == false )
		{
            Avatar_NetRaid avatarNetRaid = m_bombAvatar as Avatar_NetRaid;
            if (avatarNetRaid != null)
            {
                avatarNetRaid.SendDestroyServant();
            }
		}
		if( m_bombAvatar != null )
		{
			AvatarManager.instance.DestroyAvatar(m_bombAvatar.gameObject);
		}
		else
		{
			AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}

	/// <summary>
	/// fxDelay is destroyed after the wait only if it still exists; the ground fx created
	/// afterwards is removed by Coroutine_Destroy.
	/// </summary>
	private IEnumerator Coroutine_Start()
	{
		if(startDelayTime > Utils.Epsilon )
		{
			if(null != prefabDelayFx)
			{
				fxDelay = MonoBehaviour.Instantiate( prefabDelayFx ) as GameObject;
				fxDelay.transform.parent = transform;
				fxDelay.transform.localPosition = Vector3.zero;
				fxDelay.transform.localRotation = Quaternion.identity;
			}

			yield return new WaitForSeconds( startDelayTime );

			if(null != fxDelay &&  ! UnityObjectExtension.IsDestroyed(fxDelay ))
			{
				GameObject.Destroy(fxDelay);
				fxDelay = null;
			}
		}

		if(null != prefabGroundFx)
		{
			fxGround = MonoBehaviour.Instantiate( prefabGroundFx ) as GameObject;
			fxGround.transform.parent = transform;
			fxGround.transform.localPosition = Vector3.zero;
			fxGround.transform.localRotation = Quaternion.identity;
		}
	}
}
