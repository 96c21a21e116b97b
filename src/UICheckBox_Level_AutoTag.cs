/*
 * A checkbox for the auto tag option. Clicking flips GameOption.autoTag, and Start, OnEnable and
 * each click redraw four sprites so the checked pair shows when the option is on and the unchecked
 * pair when it is off.
 */
using UnityEngine;

public class UICheckBox_Level_AutoTag : MonoBehaviour
{
    [SerializeField] UISprite checkMarkImage    ;
    [SerializeField] UISprite uncheckMarkImage  ;
    [SerializeField] UISprite checkImage        ;
    [SerializeField] UISprite uncheckImage      ;

    void Start()
    {
        SetImageState();
    }

    void OnClick()
    {
        // Flip first, then redraw, so the images always match the new value.
        GameOption.autoTag = !GameOption.autoTag;
        SetImageState();
    }

    void OnEnable()
    {
        // Redrawing on enable picks up any change made to the option while the checkbox was
        // hidden.
        SetImageState();
    }

    void OnDestroy()
    {
        checkMarkImage    = null  ;
        uncheckMarkImage  = null  ;
        checkImage        = null  ;
        uncheckImage      = null  ;
    }

    public void SetImageState()
    {
        if (true == GameOption.autoTag)
        {
            checkMarkImage.gameObject.SetActive(true);
            uncheckMarkImage.gameObject.SetActive(false);
            checkImage.gameObject.SetActive(true);
            uncheckImage.gameObject.SetActive(false);
        }
        else
        {
            checkMarkImage.gameObject.SetActive(false);
            uncheckMarkImage.gameObject.SetActive(true);
            checkImage.gameObject.SetActive(false);
            uncheckImage.gameObject.SetActive(true);
        }
        // Asks NGUI to rebuild each sprite after its object's active state changed.
        checkMarkImage.MarkAsChanged();
        uncheckMarkImage.MarkAsChanged();
        checkImage.MarkAsChanged();
        uncheckImage.MarkAsChanged();
    }
}
