/*
 * Animates a progress bar showing how full the player's active growth crystal is. Awake clears the
 * bar and label and starts the coroutine. The coroutine picks the maximum EXP, current EXP, title
 * and sprite for the crystal type, then waits duration seconds. It then eases the bar up to the
 * current fraction while a looping sound plays, and stops the sound at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_Growth_Crystal_Point", "Anchor_TopLeft")]
public class UIPanel_Message_Growth_Crystal_Point : MonoBehaviour
{
	/// <summary>
	/// Digits kept after the decimal point in the percent label; 3 gives steps of 0.001.
	/// </summary>
	const int i_Decimalpoint = 3;
	public GameObject window;
	public UILabel label_Title;
	public UILabel label_Percent_Exp;

	public UISlider progress_Exp;

	public UISprite sprite_Crystal;
	public UISprite sprite_Progress_Background;
	public UISprite sprite_Progress_Foreground;

	float f_Crystal_Max_Exp = 0.0f;

	[SerializeField]
	private float duration = 1.0f;

	//=-------------------------------------------------------------------------
	void Awake()
	{
		PanelRoot.Register<UIPanel_Message_Growth_Crystal_Point>(this);

		progress_Exp.sliderValue = 0.0f;
		label_Percent_Exp.text = string.Empty;

		StartCoroutine(Coroutine_LevelClearInfo());
	}

	void OnDestroy()
	{
		window = null;
		label_Title = null;
		label_Percent_Exp = null;

		progress_Exp = null;

		sprite_Crystal = null;
		sprite_Progress_Background = null;
		sprite_Progress_Foreground = null;
	}

	IEnumerator Coroutine_LevelClearInfo()
	{
		int curExp = 0;
		// Only the two listed crystal types set a maximum and current EXP; any other type leaves
		// both at 0.
		switch (Player_Info.instance.eActive_Growth_Crystal_Type)
		{
			case Player_Info.eGrowthPocketIndex.eCrystal:
				f_Crystal_Max_Exp = (float)ConsoleValue.Find("GrowthCrystalMax");
				curExp = Player_Info.instance.Growth_Crystal_Current_EXP;

				label_Title.text = LocaleString.Find("Shop.GrowthCrystal");
				sprite_Crystal.spriteName = "growth_crystal";
				sprite_Crystal.MakePixelPerfect();
				// The normal crystal is drawn at 90% of its pixel-perfect size, while the big one
				// keeps its pixel-perfect size.
				sprite_Crystal.cachedTransform.localScale = sprite_Crystal.cachedTransform.localScale * 0.9f;
				break;
			case Player_Info.eGrowthPocketIndex.eBigCrystal:
				f_Crystal_Max_Exp = (float)ConsoleValue.Find("BigGrowthCrystalMax");
				label_Title.text = LocaleString.Find("Shop.BigGrowthCrystal");
				curExp = Player_Info.instance.Big_Growth_Crystal_Current_EXP;
				sprite_Crystal.spriteName = "growth_crystal_big";
				sprite_Crystal.MakePixelPerfect();
				break;
		}
		yield return new WaitForSeconds(duration);

		float factorCur = 0.0f;
		float percent = 0.0f;
		float time = 1.0f;

		AudioManager.instance.Play((int)eAUDIO_CHANNEL.FX_2, "beep_score_repeat", true);

		// Target fraction of the maximum, e.g. 300 of 1200 EXP gives 0.25, or 25%.
		factorCur = (float)curExp / f_Crystal_Max_Exp;
		percent = factorCur * 100;

		// Each SinFactor value scales the target fraction, and the bar and label are updated once
		// per fixed update.
		IEnumerator<float> factor = FixedLoops.SinFactor(time, 1.0f).GetEnumerator();
		float fixPercent = 0;
		while (factor.MoveNext())
		{
			// Exp
			progress_Exp.sliderValue = factor.Current * factorCur;
			percent = factor.Current * factorCur * 100;
			// Truncates rather than rounds to three decimals: 25.12345 times 1000 is 25123.45, cut
			// to 25123, then divided back to 25.123.
			fixPercent = ((int)(percent * Mathf.Pow(10, i_Decimalpoint))) / Mathf.Pow(10, i_Decimalpoint);
			label_Percent_Exp.text = fixPercent.ToString() + "%";

			yield return new WaitForFixedUpdate();
		}

		// When the current EXP equals the maximum (cast to int), the bar is forced full and the
		// percent text is replaced with the completion message.
		if ((int)f_Crystal_Max_Exp == curExp)
		{
			progress_Exp.sliderValue = 1.0f;
			label_Percent_Exp.text = LocaleString.Find("Common.ExpMaxComplete");
		}

		AudioManager.instance.Stop((int)eAUDIO_CHANNEL.FX_2);
	}
}
