/*
 * Animates shader properties and light intensities over duration seconds through the
 * FxShaderValueTarget registered with RootScript. Start fetches that target, starts the coroutine
 * and plays the optional sound. Each frame the coroutine maps a factor through curve, and
 * updateValues blends every configured property from begin to end. Each result goes to the
 * background renderers or the hero avatars, and named lights get their intensities set. The
 * animation stops early if no target is found.
 */
using UnityEngine;
using System.Collections;



class FxShaderValueController : MonoBehaviour
{
	/// <summary>
	/// Chooses which target call is used: SetValue for the background renderers, or
	/// SetHeroShaderValue for the lobby avatars and extra hero objects.
	/// </summary>
	public enum ValueTarget
	{
		BG,
		Hero
	}
	
	[System.Serializable]
	public class FloatProperty
	{
		public ValueTarget target;
		public string propertyName = string.Empty;
		public float begin = 0;
		public float end = 1;
	}
	
	[System.Serializable]
	public class ColorProperty
	{
		public ValueTarget target;
		public string propertyName = string.Empty;
		public Color begin = new Color(0, 0, 0, 0);
		public Color end = new Color(1, 1, 1, 1);
	}
	
	[System.Serializable]
	public class LightProperty
	{
		public string lightName = string.Empty;
		public float intensityBegin = 1;
		public float intensityEnd = 1;
	}
	
	[SerializeField]
	private FloatProperty[] floatValues;
	
	[SerializeField]
	private ColorProperty[] colorValues;
	
	[SerializeField]
	private LightProperty[] lightValues;
	
	private FxShaderValueTarget valueTarget;
	
	[SerializeField]
	private string fxSound = string.Empty;
	
	[SerializeField]
	private float duration = 1;
	
	[SerializeField]
	private AnimationCurve curve = new AnimationCurve(new Keyframe[2]{new Keyframe(0, 0), new Keyframe(1, 1)});
	
	void Start()
	{
		// Relies on FxShaderValueTarget having registered itself in its Awake before this Start
		// runs.
		valueTarget = RootScript.Get<FxShaderValueTarget>();
		StartCoroutine(coroutine_update());
		
		
		if(!string.IsNullOrEmpty(fxSound))
		{
			AudioManager.instance.PlayOneShot(AUDIO_TYPE.AUDIO_SOURCE_2D, fxSound, true);
		}
	}
	
	IEnumerator coroutine_update()
	{
		// Each factor from Loops.LinearFactor is one step, and WaitForEndOfFrame spaces the steps
		// one frame apart.
		foreach(float factor in Loops.LinearFactor(duration, 1))
		{
			// A null target ends the coroutine instead of applying values.
			if(valueTarget == null)
			{
				break;
			}
			
			float curveValue = curve.Evaluate(factor);
			
			updateValues(curveValue);
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	
	void updateValues(float curveValue)
	{
		if(valueTarget == null)
		{
			return;
		}
	
		for(int i=0, count=floatValues.Length; i<count; ++i)
		{
			FloatProperty fp = floatValues[i];
			
			// Entries with no property name are skipped, so unused slots are ignored.
			if(string.IsNullOrEmpty(fp.propertyName))
			{
				continue;
			}
			
			float floatValue = MathTA.LerpEx(fp.begin, fp.end, curveValue);
			
			if(fp.target == ValueTarget.BG)
			{
				valueTarget.SetValue(fp.propertyName, floatValue);
			}
			else if(fp.target == ValueTarget.Hero)
			{
				valueTarget.SetHeroShaderValue(fp.propertyName, floatValue);
			}
		}
		
		for(int i=0, count=colorValues.Length; i<count; ++i)
		{
			ColorProperty cp = colorValues[i];
			
			if(string.IsNullOrEmpty(cp.propertyName))
			{
				continue;
			}
			
			// Color.Lerp clamps t to the range 0 to 1. With begin (0,0,0,0), end (1,1,1,1) and t
			// of 0.5 the result is (0.5,0.5,0.5,0.5).
			Color colorValue = Color.Lerp(cp.begin, cp.end, curveValue);
			
			if(cp.target == ValueTarget.BG)
			{
				valueTarget.SetValue(cp.propertyName, colorValue);
			}
			else if(cp.target == ValueTarget.Hero)
			{
				valueTarget.SetHeroShaderValue(cp.propertyName, colorValue);
			}
		}
		
		for(int i=0, count=lightValues.Length; i<count; ++i)
		{
			LightProperty lp = lightValues[i];
			
			if(string.IsNullOrEmpty(lp.lightName))
			{
				continue;
			}
			
			float lightIntensity = MathTA.LerpEx(lp.intensityBegin, lp.intensityEnd, curveValue);
			
			valueTarget.SetLightIntensity(lp.lightName, lightIntensity);
		}
	}
}
