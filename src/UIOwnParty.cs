/*
 * Marks a hero entry as in use: practice heroes and heroes found in a party get the sign and a
 * localized label shown, and this method only ever turns them on, never off.
 */
using UnityEngine;

using static Quest;

public class UIOwnParty : MonoBehaviour
{
	public GameObject sign;	
	public GameObject Label_isUse;

	void OnDestroy(){
		sign = null;
		Label_isUse = null;
	}
	public void UpdateOwnParty (HeroInfo heroInfo)
	{
		if (heroInfo == null)
			return;
		
		if(heroInfo.IsPractiseHero == true){
			this.sign.SetActive(true);
			
			// Practice heroes return here without looking up parties.
			Label_isUse.GetComponent<LocaleStringToUILabel>().ChangeLocaleStringToUILabel("Practise.PractiseParty");
			Label_isUse.SetActive(true);
			return;
		}
		
		// A null party list returns with the display unchanged, the same outcome as an empty list.
		int[] ownPartyList = Player_Info.instance.FindUsedParty(heroInfo);
		if (ownPartyList == null)
			return;
		
		if (0 < ownPartyList.Length)
		{
			this.sign.SetActive(true);
			
			Label_isUse.GetComponent<LocaleStringToUILabel>().ChangeLocaleStringToUILabel("Lobby.Inventory.Item.IsUse");
			Label_isUse.SetActive(true);
		}	
	}
}
