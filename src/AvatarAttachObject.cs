/*
 * Clones a prefab under an avatar at the prefab's own local offset and rotation. The offset is
 * raised by the avatar's height when the pivot is head. If the clone carries a Light, the clone is
 * deactivated and the light's color times its intensity is handed to the avatar instead.
 */
using UnityEngine;

[System.Serializable]
public class AvatarAttachObject
{
    public enum ePivot
    {
        head,
        position
    }

    public ePivot pivot;
    public GameObject attachObject;

    public AvatarAttachObject()
    {
    }


    public void AttachObject(Avatar i_avatar)
    {
        if (null == i_avatar)
        {
            return;
        }
        if (null == attachObject)
        {
            return;
        }

        Vector3 localPosition = attachObject.transform.localPosition;
        Quaternion localRotation = attachObject.transform.localRotation;

        // Only head changes the offset, and position keeps the prefab's values. Example: a prefab
        // at local y 0.2 on an avatar of height 1.8 ends at local y 2.0.
        switch (pivot)
        {
            case ePivot.head:
                localPosition.y += i_avatar.height;
                break;
        }

        GameObject attachedObject = Object.Instantiate(attachObject) as GameObject;
        // Local position and rotation are assigned after parenting, so they are measured in the
        // avatar's space.
        attachedObject.transform.parent = i_avatar.gameObject.transform;
        attachedObject.transform.localPosition = localPosition;
        attachedObject.transform.localRotation = localRotation;

        if (null != attachedObject.light)
        {
            attachedObject.SetActive(false);
            i_avatar.attachedLightColor = attachedObject.light.color * attachedObject.light.intensity;
            i_avatar.activeAttechedlightColor = true; // 이 문장이 있기 때문에 Pawn_Transform에서 attech오브젝트에 있는 Light를 사용하지 않는다.
        }

    }
}
