/*
 * Attaches a named Remote_Spawn to this avatar. Every 0.2 s it scans the level object root's
 * children for a Remote_Spawn whose GameObject name equals remotePrefabName. On the first match it
 * reparents that object under this avatar at zero local offset, links avatar.remoteSpawn and the
 * remote's bombAvatar, and then removes itself. Nothing runs while the name is empty.
 */
using UnityEngine;

public class BombAvatarFindRemoteComponent : MonoBehaviour
{
    private string m_remotePrefabName = string.Empty;
    public string remotePrefabName
    {
        set { m_remotePrefabName = value; }
    }

    protected float searchTerm = 0.0f;
    private float checkSearchTime = 0.2f;

    private Avatar avatar = null;

    private void Awake()
    {
        avatar = gameObject.GetComponent<Avatar>();
        searchTerm = checkSearchTime;
    }

    private void Update()
    {
		if(m_remotePrefabName.Equals(string.Empty))
		{
			return;
		}

        // Awake sets searchTerm to 0.2, so the first scan happens after about 0.2 s of updates;
        // overshoot is discarded on each reset.
        if (searchTerm > 0)
        {
            searchTerm -= Time.deltaTime;
            return;
        }

        searchTerm = checkSearchTime;

        //remote spawn find.
        Remote_Spawn[] remoteSpawnArray = Level.instance.levelObjectRoot.GetComponentsInChildren<Remote_Spawn>();

        for (int i = 0; i < remoteSpawnArray.Length; ++i)
        {
            if (remoteSpawnArray[i].gameObject.name.Equals(m_remotePrefabName))
            {
                var remoteSpawn = remoteSpawnArray[i].gameObject;
                remoteSpawn.transform.parent = gameObject.transform;
                remoteSpawn.transform.localPosition = Vector3.zero;
                remoteSpawn.transform.localRotation = Quaternion.identity;

                avatar.remoteSpawn = remoteSpawnArray[i];
                remoteSpawn.GetComponent<Avatar_Remote>().bombAvatar = avatar;
                Destroy(this);
                break;
            }
        }
    }
}
