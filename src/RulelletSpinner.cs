/*
 * Spaces the slot objects evenly in a ring around this object when it starts. PalySpin then turns
 * the wheel with iTween so that it ends on targetslot. SetPos must run first, because it sets the
 * slot angle that the spin uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class RulelletSpinner : MonoBehaviour
{
    private float targetAngle; // 도달해야하는 앵글
    private int divideAngle; // 한 칸의 앵글

    public int targetslot = 2; //멈출 슬롯
    public float time = 5;
    public float RotationCount = 3;
    public int soulStoneCount = 8;
    public List<GameObject> slotList = new List<GameObject>();


    void Start()
    {
        SetPos();
    }

    private void OnDestroy()
    {
        slotList = null;
    }
    private void SetPos()
    {
        // Integer division: 8 slots give 45 degrees. A count that does not divide 360 leaves a
        // gap, and zero throws.
        divideAngle = 360 / soulStoneCount;
        Debug.Log(divideAngle);
        var self = gameObject.transform;
        for (int i = 0; i < soulStoneCount; i++)
        {
            // slotList must hold at least soulStoneCount entries.
            slotList[i].SetActive(true);
            // 기준으로부터 8칸으로 나누어, 8등분 한 자리에 위치 시킨다.
            Quaternion newRotation = Quaternion.AngleAxis(-(divideAngle * i), self.up);
            Vector3 pos = newRotation * self.forward.normalized;
            slotList[i].transform.position = gameObject.transform.position + pos * 3f;
        }
    }

    public void PalySpin()
    {
        targetAngle = targetslot * divideAngle;
        // With targetslot 2, 45 degrees per slot and RotationCount 3: 1080 + 360 + 90 = 1530
        // degrees of local Y rotation.
        var rotateYAngle = 360 * RotationCount + 360 + targetAngle;

        Debug.Log(rotateYAngle);
        Debug.Log(gameObject.transform.rotation.eulerAngles.y);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", new Vector3(0, rotateYAngle, 0), "time", time, "easetype", iTween.EaseType.easeInOutCubic, "oncompletetarget", gameObject, "oncomplete", "OnComplete", "islocal", true));
    }
    private void OnComplete()
    {
        Debug.Log(gameObject.transform.rotation.eulerAngles.y);
    }
}
