/*
 * Shows a single reward icon with its amount label, either at once or after a delay with one of
 * two reveal animations. TwwenShow chooses the icon type and mode, and Update drives the chosen
 * animation each frame using a shared timer. The rotation mode spins a card object until it
 * reaches a set angle, then swaps it for the icon. The position mode plays a show tween and
 * particle effects, then shows a plus marker when the tween ends.
 */
using UnityEngine;

public class UIItem_RaidRewardItem : MonoBehaviour 
{
	/// <summary>
	/// Values double as indices into RewardItem, so that array must follow this order; eEmpty and
	/// eEnd have no icon and make TwwenShow hide the slot.
	/// </summary>
	public enum eRewardItem
	{
		eGold,
		eHero,
		eRune,
		eRune_Gold,
		eHonorPt,
		DimensionStone,
		EnchantStone_Weapon,
		EnchantStone_Amor,
		EnchantStone_Acc,
		LuckyBox_Normal,
		LuckyBox_Rare,
		LuckyBox_Unique,
		eEmpty,
		eEnd,

	}

	/// <summary>
	/// Card spin speed, in degrees per second.
	/// </summary>
	float rotSpeed = 270;

	float delay = 1f;

	public GameObject[] RewardItem;

	public UILabel Label_Amount = null;

	public GameObject object_RotationTween = null;

	public GameObject sprite_Bg = null;
	public GameObject plusObject;

	bool bTweenRotationShow = false;

	bool bTweenPostionShow = false;

	bool bActiveObject = false;

	float angleY = 0.0f;

	/// <summary>
	/// The spin stops at this angle: at 270 degrees per second it takes about 0.44 seconds.
	/// </summary>
	float rotatingAngle = 120;

	/// <summary>
	/// Seconds accumulated by Update while waiting for delay to pass; both reveal modes share it.
	/// </summary>
	float startSec = 0.0f;

	eRewardItem mType = eRewardItem.eEnd;

	public void TwwenShow(eRewardItem i_type, float i_delay= 1f,string i_label = "",int effect = 1)
	{
		mType = i_type;

		if(null != plusObject)
		{
			plusObject.SetActive(false);
		}

		if(eRewardItem.eEnd == mType || eRewardItem.eEmpty == mType)
		{
			gameObject.SetActive(false);
			return;
		}

		// Effect 0 shows the background, amount, icon and plus marker immediately, and disables
		// the alpha-scale show component so nothing animates.
		if( 0 == effect)
		{

			if(null != plusObject)
			{
				plusObject.SetActive(true);
			}
			if(object_RotationTween.activeSelf)
			{
				object_RotationTween.SetActive(false);
			}

			if(false == sprite_Bg.activeSelf)
			{
				sprite_Bg.SetActive(true);
			}

			Label_Amount.text = i_label;

			RewardItem[(int)mType].SetActive(true);

			if(gameObject.GetComponent<UIShowHidePanelAlphaScale>() != null)
			{
				gameObject.GetComponent<UIShowHidePanelAlphaScale>().enabled = false;
			}
		}
		else
		{
			// Effects 1 and 2 only set a flag, hide the background and amount, and store the
			// delay; Update performs the reveal later. Any other nonzero value sets neither flag.
			if( 1 == effect)
			{
				bTweenRotationShow = true;
			}
			
			else if( 2 == effect)
			{
				bTweenPostionShow = true;
				if(!object_RotationTween.activeSelf)
				{
					object_RotationTween.SetActive(true);
				}
			}

			if(sprite_Bg.activeSelf)
			{
				sprite_Bg.SetActive(false);		
			}
			
			Label_Amount.text = i_label;
			Label_Amount.enabled = false;
			delay = i_delay;
		}


	}

	void Update()
	{
		PositionTweenShow();
		RotationTweenShow();
	}

	void PositionTweenShow()
	{
		if(false  == bTweenPostionShow)
			return;

		// Once the delay has passed, the whole reveal runs in a single frame and the flag is
		// cleared so it doesn't repeat.
		if(startSec > delay)
		{

			gameObject.GetComponent<UIShowHidePanelAlphaScale>().Show();

			if(object_RotationTween.activeSelf)
			{
				object_RotationTween.SetActive(false);
			}

			if(false == sprite_Bg.activeSelf)
			{
				sprite_Bg.SetActive(true);
			}

			GameObject Rotation = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/Acquire_Firework01", this.gameObject.transform, Vector3.zero);
			if(Rotation != null)
			{
				Transform myTransform = Rotation.transform;
				if(this.gameObject != null)
				{
					myTransform.parent = this.gameObject.transform;
					// Places the effect one unit along local -z with neutral rotation and scale,
					// and gives it the card's layer.
					myTransform.localPosition = (-1) * Vector3.forward;
					myTransform.localRotation = Quaternion.identity;
					myTransform.localScale = Vector3.one;
					Rotation.layer = this.gameObject.layer;
				}
			}

			RewardItem[(int)mType].SetActive(true);
			Label_Amount.enabled = true;
			bTweenPostionShow = false;
			// OnFinishid runs when the show tween finishes, adding the second effect and the plus
			// marker.
			gameObject.GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = OnFinishid;
		}
		else
		{
			startSec+=Time.deltaTime;
		}

	}

	void OnFinishid()
	{
		GameObject Rotation = ResourceManager.instance.CreateObject<GameObject>("Fx._Prefabs/Fx/UI_Fx/RaidCard_Fx01", this.gameObject.transform, Vector3.zero);
		if(Rotation != null)
		{
			Transform myTransform = Rotation.transform;
			
			if(this.gameObject != null)
			{
				myTransform.parent = this.gameObject.transform;
				myTransform.localPosition = (-1) * Vector3.forward;
				myTransform.localRotation = Quaternion.identity;
				myTransform.localScale = Vector3.one;
				Rotation.layer = this.gameObject.layer;
			}
		}

		if(null != plusObject)
		{
			plusObject.SetActive(true);
		}
	}

	void RotationTweenShow()
	{
		if(false == bTweenRotationShow) return;
		if(startSec > delay)
		{

			angleY+=rotSpeed*Time.deltaTime;
			
			object_RotationTween.transform.localRotation = Quaternion.Euler(0, angleY, 0);
			
			// In the frame the angle reaches 120 degrees, the flag switches off and the icon is
			// revealed; later frames return at the top of the method.
			if(rotatingAngle <= angleY)
			{
				bTweenRotationShow = false;
				bActiveObject = true;
			}
			
			if(false == bActiveObject)
				return;
			
			if(eRewardItem.eEnd == mType)
				return;
			
			if(object_RotationTween.activeSelf)
			{
				object_RotationTween.SetActive(false);
			}
			
			if(false == sprite_Bg.activeSelf)
			{
				sprite_Bg.SetActive(true);
			}
			
			RewardItem[(int)mType].SetActive(true);
			
			Label_Amount.enabled = true;
		}
		else
		{
			startSec+=Time.deltaTime;
		}
		
	}
}
