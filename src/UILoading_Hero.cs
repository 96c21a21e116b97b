/*
 * Fills a hero loading screen from a loading record and shows it: the background, the localized
 * prefix, name and description, one star per hero grade, and a quote. The prefix label is placed
 * to the left of the name label, using the measured width of the name.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILoading_Hero : MonoBehaviour 
{
	public UITextureFromAssetBundle backgroundTexture = null;
	
	public UILabel heroPrefixLabel = null;
	public UILabel heroNameLabel = null;
	public UILabel heroDescLabel = null;
	
	public QuoteToUILabel quoteToLebel = null;
	
	public List<UITexture> starTextureList = null;
	
	void OnDestroy()
	{
		backgroundTexture = null;
		
		heroPrefixLabel = null;
		heroNameLabel = null;
		heroDescLabel = null;
		
		quoteToLebel = null;
		
		starTextureList = null;
	}
	
	public void Show(Record_Loading_Info i_recordLodingInfo)
	{
		if (null == i_recordLodingInfo)
			return;
		
		backgroundTexture.spriteName = i_recordLodingInfo.BackgroundName;
		
		heroPrefixLabel.text = LocaleString.Find(i_recordLodingInfo.HeroPrefix);
		heroNameLabel.text = LocaleString.Find(i_recordLodingInfo.HeroName);
		heroDescLabel.text = LocaleString.Find(i_recordLodingInfo.HeroDesc);
		
		Vector2 heroNameLabelSize = heroNameLabel.relativeSize;
		int heroNameFontSize = heroNameLabel.font.size;
		
		// Pixel width is relative size times font size. For example, relative x 4.5 at font 20
		// gives 90, so the prefix sits 110 units left of the name.
		float heroNameLabelSizeX = heroNameLabelSize.x * heroNameFontSize;
		
		Vector3 heroPrefixLabelPosition = heroNameLabel.transform.localPosition;
		heroPrefixLabelPosition.x -= heroNameLabelSizeX + 20.0f;  // 위치조정용으로 20을 넣어줌
		
		heroPrefixLabel.transform.localPosition = heroPrefixLabelPosition;
		
		// All stars are hidden first so a lower grade does not leave earlier stars on; a HeroGrade
		// above the list's count would index past its end.
		foreach (UITexture texture in starTextureList)
		{
			texture.gameObject.SetActive(false);
		}
		
		for (int index = 0; index < i_recordLodingInfo.HeroGrade; ++index)
		{
			starTextureList[index].gameObject.SetActive(true);
		}
		
		quoteToLebel.SetQuote();
		
		gameObject.SetActive(true);
	}
}
