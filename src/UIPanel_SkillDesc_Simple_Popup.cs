/*
 * Shows a skill's name and description in a popup and marks which of up to four skills it refers
 * to. Assigning SkillNum stores the number and then, by the value of horizontalMode at that
 * moment, either turns on one bubble object or places the panel at a fixed height. Reading
 * SkillNum just returns what was stored.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_SkillDesc_Simple_Popup", "Anchor_Center")]
class UIPanel_SkillDesc_Simple_Popup : MonoBehaviour
{
    public UILabel label_Name;
    public UILabel label_Desc;
    public GameObject bubble_Skill1;
    public GameObject bubble_Skill2;
    public GameObject bubble_Skill3;
    public GameObject bubble_Skill4;
    public GameObject bubble_Skill_Right;
    /// <summary>
    /// Consulted by the SkillNum setter, so it must hold the wanted mode before SkillNum is
    /// assigned.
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
        PanelRoot.Register<UIPanel_SkillDesc_Simple_Popup>(this);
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
        // Sets y alone while keeping x and z: 1 places the panel at 75, 2 at -9, 3 at -88 and 4 at
        // -172; any other value leaves it untouched.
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
    /// Public, so callers may refresh the bubbles themselves. It clears all four first, which keeps
    /// at most one visible; a SkillNum of 0 or above 4 leaves none showing.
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
