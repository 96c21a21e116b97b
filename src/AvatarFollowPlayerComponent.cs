/*
 * Keeps a non-player, non-turret avatar near the player avatar. Once per checkTerm seconds it
 * checks the distance to the player; if that is at least teleportBaseDistance and the avatar is
 * Idle, it moves the avatar to the A* graph's nearest-node position to the player. Awake removes
 * the component from turret avatars, from objects without an Avatar, and from the player avatar
 * itself.
 */
using UnityEngine;

public class AvatarFollowPlayerComponent :  MonoBehaviour
{
    public float checkTerm = 1.0f;
    public float teleportBaseDistance = 12.0f;
    private float accTime = 0.0f;
    private Avatar avatar = null;

    private void Awake()
    {
        avatar = gameObject.GetComponent<Avatar>();
        
        if (null != avatar && avatar.isTurretAvatar)
        {
            Destroy(this);
            return;
        }

        if (null == avatar)
        {
            Destroy(this);
            return;
        }
        if (avatar == AvatarManager.instance.avatarPlayer)
        {
            Destroy(this);
            return;
        }
    }

    private void Update()
    {
        accTime += Time.deltaTime;
        // accTime is reset to zero instead of having checkTerm subtracted, so leftover time is
        // dropped: with checkTerm 1.0 and 0.3 s frames, checks run at 1.2, 2.4, and so on.
        if (accTime < checkTerm) return;
        accTime = 0.0f;

        // Find Avatar player
        if (null == AvatarManager.instance.avatarPlayer)
            return;

        Vector3 v2Player = AvatarManager.instance.avatarPlayer.gameObject.transform.position;
        if (Vector3.Distance(v2Player, avatar.gameObject.transform.position) < teleportBaseDistance)
            return;
        
        // check and teleport
        if (null == avatar.stateCurrent)
            return;

        if (avatar.stateCurrent.ToString().Equals("Idle") == false)
            return;

        Pathfinding.NNInfo nnInfoAstarPath = AstarPath.active.GetNearest(v2Player);
        // Returns only when the node is unwalkable and its tag is not 1, so a walkable node or a
        // node tagged 1 is accepted.
        if (nnInfoAstarPath.node.Walkable == false && nnInfoAstarPath.node.Tag != 1)
            return;

        avatar.gameObject.transform.position = nnInfoAstarPath.clampedPosition;
    }
}
