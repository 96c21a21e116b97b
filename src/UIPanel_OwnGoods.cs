/*
 * Polls Player_Info about twice a second and writes the gem, gold, honor and karma amounts into
 * four labels with thousands separators.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Panel_OwnGoods", RootScript.Anchor_Center )]
public class UIPanel_OwnGoods : MonoBehaviour 
{
    public UILabel Label_gem;
    public UILabel Label_gold;
    public UILabel Label_Honor;
    public UILabel Label_karma;

    /// <summary>
    /// delaTime starts above activeTime, so the first Update refreshes at once. After that, the
    /// labels refresh each time 0.5 s has accumulated, and the timer restarts from zero.
    /// </summary>
    float delaTime = 1.0f;
    float activeTime = 0.5f;

	// Use this for initialization
	void Awake() 
    {
        PanelRoot.Register<UIPanel_OwnGoods>( this );
	}

    void OnDestroy()
    {
        Label_gem = null;
        Label_gold = null;
        Label_Honor = null;
        Label_karma = null;
    }

	// Update is called once per frame
	void Update() 
    {
        delaTime += Time.deltaTime;
        if ( delaTime < activeTime )
            return;

        delaTime = 0.0f;

        // The timer has already been reset here, so while Player_Info has no instance the next
        // attempt comes 0.5 s later.
        if (Player_Info.instance == null)
            return;

        string oString = string.Format("{0:n0}", Player_Info.instance.Gem);
        Label_gem.text = oString.ToString();

        oString = string.Format("{0:n0}", Player_Info.instance.Gold);
        Label_gold.text = oString.ToString();

        oString = string.Format("{0:n0}", Player_Info.instance.Honor_point);
        Label_Honor.text = oString.ToString();

        oString = string.Format("{0:n0}", Player_Info.instance.Karma);
        Label_karma.text = oString.ToString();
    }
}
