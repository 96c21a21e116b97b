/*
 * Shows a skill's name and description in a popup and marks which skill it belongs to. Setting
 * SkillNum stores the value and then, depending on horizontalMode at that moment, either lights
 * one of four bubble objects or moves the panel to a fixed height. The getter only reads the
 * stored number.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/HeroBook/Panel_SkillDesc", "Anchor_Center")]
public class UIPanel_SkillDesc : MonoBehaviour
{
	public UILabel label_Name;
	public UILabel label_Desc;
    public GameObject bubble_Skill1;
    public GameObject bubble_Skill2;
    public GameObject bubble_Skill3;
    public GameObject bubble_Skill4;
    public GameObject bubble_Skill_Right;
    /// <summary>
    /// Read each time SkillNum is set, so it has to be chosen before SkillNum is assigned.
    /// </summary>
    public bool horizontalMode = false;

    private int skillNum = 0;

    // Skill의 수에 따라 버블 활성화
    public int SkillNum
    {
        get
        { 
            return skillNum;
        }

        set
        {
            skillNum = value;

            if (horizontalMode == false)
            {
                Update_Bubble_Skill();
            }
            else
            {
                UpdateHorizontalPostion();
            }
        }
    }

    void Awake()
	{
		PanelRoot.Register<UIPanel_SkillDesc>(this);
	}

	void OnDestroy()
	{
		label_Name = null;
		label_Desc = null;


        bubble_Skill1 = null;
        bubble_Skill2 = null;
        bubble_Skill3 = null;
        bubble_Skill4 = null;
        bubble_Skill_Right = null;
    }

    void UpdateHorizontalPostion()
    {
        // Only the y coordinate changes, and x and z are kept: 1 puts the panel at 75, 2 at -9, 3
        // at -88 and 4 at -172; any other value leaves it where it is.
        if (skillNum == 1)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 75.0f, gameObject.transform.localPosition.z);
        }
        else if (skillNum == 2)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -9.0f, gameObject.transform.localPosition.z);
        }
        else if (skillNum == 3)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -88.0f, gameObject.transform.localPosition.z);
        }
        else if (skillNum == 4)
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, -172.0f, gameObject.transform.localPosition.z);
        }
    }


    /// <summary>
    /// Public, so callers can refresh the bubbles directly. Every bubble is switched off first, so
    /// at most one stays on, and a SkillNum of 0 or above 4 leaves all four hidden.
    /// </summary>
    public void Update_Bubble_Skill()
    {
        // 다 끄고
        bubble_Skill1.SetActive(false);
        bubble_Skill2.SetActive(false);
        bubble_Skill3.SetActive(false);
        bubble_Skill4.SetActive(false);

        // 특정 버블 활성화
        if (skillNum == 1)
        {
            bubble_Skill1.SetActive(true);
        }
        else if (skillNum == 2)
        {
            bubble_Skill2.SetActive(true);
        }
        else if (skillNum == 3)
        {
            bubble_Skill3.SetActive(true);
        }
        else if (skillNum == 4)
        {
            bubble_Skill4.SetActive(true);
        }
    }


    public void OnClick_Button_Close()
    {
        PanelRoot.Hide(this);
    }
}
