/*
 * Holds essence stamp data for heroes. One class records an applied stamp with its source record,
 * step and option. The other describes one option's learned, available and locked flags, and the
 * essence and karma it costs.
 */
using UnityEngine;
using GameKernel;

// 스탬프 정보
public class HeroEssenceStempInfoDesc
{
    /// <summary>
    /// Static and writable, so every instance shares one value and any code can change it.
    /// </summary>
    public static int STEP_MAX = 28;

    public Record_HeroEssenceStempInfo recodeInfo = null;
	public SecureInt Step = (SecureInt)0;						// 스탬프 단계
	public Record_HeroEssenceStempInfo.eOption OptionType = Record_HeroEssenceStempInfo.eOption.none;		// 옵션 종류
	public SecureFloat OptionValue = (SecureFloat)0;			// 옵션 값

	public void Clear()
	{
        // The record reference is dropped too, so recodeInfo is null after Clear.
        recodeInfo = null;
		Step = (SecureInt)0;
		OptionValue = (SecureFloat)0;
        OptionType = Record_HeroEssenceStempInfo.eOption.none;
	}
}

public class EssenceStempOptionInfo
{
	public bool bLearn = false;						// 스탬프 배움
	public bool bStempPossible = false;				// 스탬프 가능
	public bool bLock = false;						// 잠금
	public SecureInt Step = (SecureInt)0;			// 스탬프 단계
	public SecureInt NeedEssence = (SecureInt)0;	// 정수
	public SecureInt NeedKarma = (SecureInt)0;		// 업보
	public Record_HeroEssenceStempInfo.eOption Option = Record_HeroEssenceStempInfo.eOption.none;	// 옵션
	public SecureFloat OptionValue = (SecureFloat)0;			// 옵션 값
	
	public void Clear()
	{
		Step = (SecureInt)0;
		NeedEssence = (SecureInt)0;
		NeedKarma = (SecureInt)0;
		Option = Record_HeroEssenceStempInfo.eOption.none;
		OptionValue = (SecureFloat)0;
		bLearn = false;
		bStempPossible = false;
		bLock = false;
	}
}
