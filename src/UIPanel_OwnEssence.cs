/*
 * Shows the player's four essence amounts, each in its own colour, formatted with group separators
 * and no decimals. The labels change only when UpdateOwnEssenceInfo is called.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Panel_OwnEssence", RootScript.Anchor_Center )]
public class UIPanel_OwnEssence : MonoBehaviour 
{
    public UILabel Label_IceEssence;
    public UILabel Label_ElectricEssence;
    public UILabel Label_EarthEssence;
    public UILabel Label_FireEssence;

	// Use this for initialization
	void Awake()
    {
        PanelRoot.Register<UIPanel_OwnEssence>( this );
	}

    void OnDestroy()
    {
        Label_IceEssence = null;
        Label_ElectricEssence = null;
        Label_EarthEssence = null;
        Label_FireEssence = null;
    }

    public void UpdateOwnEssenceInfo()
    {
        // "{0:n0}" uses the current culture, e.g. 1234567 becomes "1,234,567" under an English
        // culture; the colours are reapplied on every call.
        string oString = string.Format("{0:n0}", Player_Info.instance.IceEssence);
        Label_IceEssence.color = Player_Info.color_blue;
        Label_IceEssence.text = oString.ToString();
        oString = string.Format("{0:n0}", Player_Info.instance.ElectricEssence);
        Label_ElectricEssence.color = Color.yellow;
        Label_ElectricEssence.text = oString.ToString();
        oString = string.Format("{0:n0}", Player_Info.instance.EarthEssence);
        Label_EarthEssence.color = Color.green;
        Label_EarthEssence.text = oString.ToString();
        oString = string.Format("{0:n0}", Player_Info.instance.FireEssence);
        Label_FireEssence.color = Color.red;
        Label_FireEssence.text = oString.ToString();
    }
}
