/*
 * Shows one hero's result after a clear: portrait, enchant level, level and name, and an
 * experience bar. Setting LvUpHeroInfo finds the player's hero by char_no and fills the static
 * view. OnEnable starts a coroutine that animates the bar from the start level to the end level,
 * playing a sound and effect when a level is gained. The coroutine reads both the level-up info
 * and the found hero. It animates only if LvUpHeroInfo was set and the hero was found before the
 * object was enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIClearResult_Hero : MonoBehaviour 
{
	
	void OnDestroy()
	{
		sprite_Item = null;
		label_LVnName = null;
		label_add = null;
		label_Progress = null;
		Progress_Level = null;
		FxTrans = null;
		LevelUp_UIFxPrefab = null;
		lvUpheroInfo = null;
		heroInfo = null;
	}

	public UITextureFromAssetBundle sprite_Item;
	public UILabel label_LVnName;
	public UILabel label_add;
	public UILabel label_Progress;
	public UISlider Progress_Level;
	public GameObject FxTrans = null;
	public GameObject LevelUp_UIFxPrefab = null;

	/// <summary>
	/// Level-up record holding char_no, start and end level, and end experience.
	/// </summary>
	levelup_character_info lvUpheroInfo = null;
	public levelup_character_info LvUpHeroInfo
	{
		set
		{			
			lvUpheroInfo = value;
			UpdateInfo();
		}
		get
		{
			return lvUpheroInfo;
		}
	}

	/// <summary>
	/// Hero found by UpdateInfo; the coroutine relies on it for the name, transcend step and level
	/// cap.
	/// </summary>
	private HeroInfo heroInfo = null;
	void OnEnable()
	{
		this.StartCoroutine(Coroutine_LevelUpEvent());
	}
	
	private void UpdateInfo()
	{
		if(lvUpheroInfo == null)
			return;

		heroInfo = Player_Info.instance.FindHero(lvUpheroInfo.char_no);	
		if(heroInfo == null)
			return;

		sprite_Item.spriteName = heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;

		if(0 < heroInfo.enchant_lv)
			label_add.text = "+" + heroInfo.enchant_lv.ToString();
		else
			label_add.text = string.Empty;

		// A transcend step above 0 colors the level text with a different tag.
		if(0 < heroInfo.transcend_Step )
			label_LVnName.text = "[B470FF]Lv." + heroInfo.lv.ToString() + "[-] " + heroInfo.Name;		
		else
			label_LVnName.text = "[ffff00]Lv." + heroInfo.lv.ToString() + "[-] " + heroInfo.Name;

		// At or above the total level cap, the bar is full and shows a completion text instead of
		// numbers.
		if(heroInfo.lv >= heroInfo.Total_LvMax)
		{
			label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
			Progress_Level.sliderValue = 1.0f;
		}
		else
		{			
			int iLevelUpExp = 0;
			Player_Info.instance.GetLevelUpExp(heroInfo.lv, heroInfo.ExpInfoIndex, out iLevelUpExp);
			label_Progress.text = heroInfo.exp.ToString() + "/" + iLevelUpExp.ToString() + " EXP";

			// A zero requirement leaves the bar empty and keeps the raw "exp/need EXP" text,
			// avoiding a division by zero.
			if(iLevelUpExp == 0)
			{
				Progress_Level.sliderValue = 0.0f;
				return;
			}

			float tempValue1 = (float)iLevelUpExp;
			float tempvalue2 = (float)heroInfo.exp;
			Progress_Level.sliderValue = tempvalue2 / tempValue1;// 소수점 단위 숫자입니다.
			
			// Otherwise the text becomes a truncated percentage; e.g. 450 of 1000 gives 0.45 and
			// "45 %".
			int ingPercent = (int)(Progress_Level.sliderValue*100f);
			label_Progress.text = ingPercent.ToString() + " %";
		}
	}

	private IEnumerator Coroutine_LevelUpEvent()
	{
		if (lvUpheroInfo == null)
			yield break;
		
		if (heroInfo == null)
			yield break;

		int iLevelUpExp = 0;
		Player_Info.instance.GetLevelUpExp(heroInfo.lv, heroInfo.ExpInfoIndex, out iLevelUpExp);

		int percent = 0; 
		float fCur =0f;

		float time = 1.50f;
		if (lvUpheroInfo.char_level_s < lvUpheroInfo.char_level_e)
		{
			// The 1.5 s total is split over the levels gained plus one final partial fill; e.g.
			// level 3 to 5 gives three segments of 0.5 s.
			float devid = lvUpheroInfo.char_level_e - lvUpheroInfo.char_level_s;
			devid++;
			time = time/devid;

			int prelv = lvUpheroInfo.char_level_s;

			// Each gained level fills the bar once while showing the level being passed, then the
			// bar resets to 0.
			while (prelv < lvUpheroInfo.char_level_e) 
			{

				if(0 < heroInfo.transcend_Step )
					label_LVnName.text = "[B470FF]Lv." + prelv.ToString() + "[-] " + heroInfo.Name;
				else
					label_LVnName.text = "[ffff00]Lv." + prelv.ToString() + "[-] " + heroInfo.Name;

				foreach (float factor in FixedLoops.SinFactor(time, 1.0f)) 
				{
					Progress_Level.sliderValue = factor;
					percent = (int)(Progress_Level.sliderValue*100f);
					label_Progress.text = percent.ToString() + "%";
					yield return new WaitForFixedUpdate();
				}

				prelv++;
				if (lvUpheroInfo.char_level_s < prelv) 
				{
					Progress_Level.sliderValue = 0f;
				}
			}

			if(0 < heroInfo.transcend_Step )
				label_LVnName.text = "[B470FF]Lv." + prelv.ToString() + "[-] " + heroInfo.Name;
			else
				label_LVnName.text = "[ffff00]Lv." + prelv.ToString() + "[-] " + heroInfo.Name;
			
			yield return new WaitForFixedUpdate();

			// Reaching the level cap ends with a full bar, the completion text, the sound and the
			// effect, skipping the final fill.
			if(prelv >= heroInfo.Total_LvMax)
			{
				Progress_Level.sliderValue = 1f;
				label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
				AudioManager.instance.PlayOneShot((int)AudioChannel.AC_3D_FX, "enchant_success_normal", true);
				GameObject fxlv = GameObject.Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
				fxlv.transform.parent = FxTrans.transform;
				yield break;
			}

			if(iLevelUpExp == 0)
			{
				fCur = 1.0f;
				percent = 100;
			}
			else if(iLevelUpExp != 0)
			{
				// The final fill target is the end experience over the requirement for the hero's
				// current level; e.g. 300 of 1200 gives 0.25.
				fCur = lvUpheroInfo.char_exp_e / (float)iLevelUpExp;					
				percent = (int)(fCur*100f);
			}

			// The sine-eased factor is scaled by the target, so the bar eases from 0 to fCur.
			foreach (float factor in FixedLoops.SinFactor(time, 1.0f)) 
			{
				Progress_Level.sliderValue = factor * fCur;
				percent = (int)(Progress_Level.sliderValue*100f);
				label_Progress.text = percent.ToString() + "%";
				yield return new WaitForFixedUpdate();
			}

			// The effect is parented under FxTrans so it moves with the row.
			AudioManager.instance.PlayOneShot((int)AudioChannel.AC_3D_FX, "enchant_success_normal", true);
			GameObject fx = GameObject.Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
			fx.transform.parent = FxTrans.transform;
		}
		else if(lvUpheroInfo.char_level_s == lvUpheroInfo.char_level_e)
		{
			if(lvUpheroInfo.char_level_e >= heroInfo.Total_LvMax)
			{
				label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
				Progress_Level.sliderValue = 1.0f;
				yield break;
			}

			if(iLevelUpExp == 0)
			{
				fCur = 1.0f;
				percent = 100;
			}
			else if(iLevelUpExp != 0)
			{
				fCur = lvUpheroInfo.char_exp_e / (float)iLevelUpExp;					
				percent = (int)(fCur*100f);
			}
			
			foreach (float factor in FixedLoops.SinFactor(time, 1.0f)) 
			{
				Progress_Level.sliderValue = factor * fCur;
				percent = (int)(Progress_Level.sliderValue*100f);
				label_Progress.text = percent.ToString() + "%";
				yield return new WaitForFixedUpdate();
			}
		}
		yield break;
	}
}
