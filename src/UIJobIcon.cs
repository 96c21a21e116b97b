/*
 * Maps a hero job type to a frame icon sprite. Assigning JobType redraws at once; there is no
 * getter. Attack, Skill and Support each show their own sprite, and None hides the icon. Refresh
 * resets the stored type to None and hides the icon.
 */
using UnityEngine;

public class UIJobIcon : MonoBehaviour {

   

   public UISprite JobIcon;

    Hero_Formula_Info.eJob jobType;
    public Hero_Formula_Info.eJob JobType
    {
        set
        {
            jobType = value;
            Update_TypeIcon();
        }
    }

    void OnDestroy()
    {
        JobIcon = null;
    }

    void Update_TypeIcon()
    {
        // A value outside these four cases leaves the icon exactly as it was.
        switch(jobType)
        {
            case Hero_Formula_Info.eJob.Attack:
                JobIcon.gameObject.SetActive(true);
                JobIcon.spriteName = "character_frame_jicon_a";
                break;

            case Hero_Formula_Info.eJob.Skill:
                JobIcon.gameObject.SetActive(true);
                JobIcon.spriteName = "character_frame_jicon_m";
                break;

            case Hero_Formula_Info.eJob.Support:
                JobIcon.gameObject.SetActive(true);
                JobIcon.spriteName = "character_frame_jicon_s";
                break;

            case Hero_Formula_Info.eJob.None:
                JobIcon.gameObject.SetActive(false);
                break;
        }
    }

	public void Refresh()
	{
		jobType = Hero_Formula_Info.eJob.None;
		JobIcon.gameObject.SetActive(false);
	}
}
