/*
 * Each frame, places this object to the right of the target's UILabel. Its x becomes the label's x
 * plus relativeSize.x times the font size plus fontSize/5 (integer division). For example, width
 * 0.5 and size 20 give label x + 10 + 4.
 */
using UnityEngine;

public class UIObjectAligner : MonoBehaviour
{
    public GameObject objTarget;

    private void Update()
    {
        if (null == objTarget)
            return;
        Vector3 vPosi = this.gameObject.transform.localPosition;
        Vector2 vScale = objTarget.GetComponent<UILabel>().relativeSize;
        int fontSize = objTarget.GetComponent<UILabel>().font.size;
        float fScale = vScale.x * fontSize;
        vPosi.x = objTarget.transform.localPosition.x + fScale + (fontSize / 5);
        this.gameObject.transform.localPosition = vPosi;
    }

    private void OnDestroy()
    {
        objTarget = null;
    }
}
