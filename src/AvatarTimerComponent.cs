/*
 * Counts Time.deltaTime up to avatarDuration. It then sets the avatar's hp to 0 and calls Dead
 * with skill index 0 if the avatar still exists and is tagged Unit, and removes itself either way,
 * so the kill runs once.
 */
using UnityEngine;

public class AvatarTimerComponent :  MonoBehaviour
{
    public float avatarDuration;
    protected float timeAcc = 0.0f;
    private Avatar avatar = null;
    
    private void Awake()
    {
        avatar = gameObject.GetComponent<Avatar>();
    }

    private void Update()
    {
        if (timeAcc < avatarDuration)
        {
            timeAcc += Time.deltaTime;
            return;
        }

        // dead
		if (null != avatar && !UnityObjectExtension.IsDestroyed(avatar.gameObject ) && avatar.gameObject.tag.Equals("Unit"))
        {
            if (avatar.formula != null && avatar.formula.currentStatus != null)
            {
                avatar.formula.currentStatus.hp = 0;
            }
            avatar.Dead(0, avatar);
        }

        Destroy(this);
    }
}
