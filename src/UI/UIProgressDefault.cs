/// <summary>
/// Bar that shows Value out of MaxValue (hp, mp); sliderValue follows either.
/// </summary>
public class UIProgressDefault : UISlider
{
	float maxValue = 1f;
	float value;

	public float MaxValue
	{
		get { return maxValue; }
		set { maxValue = value; Refresh(); }
	}

	public float Value
	{
		get { return value; }
		set { this.value = value; Refresh(); }
	}

	void Refresh()
	{
		sliderValue = maxValue > 0f ? UnityEngine.Mathf.Clamp01(value / maxValue) : 0f;
	}
}
