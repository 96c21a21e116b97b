using UnityEngine;

using static Quest;

/// <summary>
/// Holds references for one stage entry; its shown methods do nothing beyond releasing those
/// references.
/// </summary>
public class UILevel : MonoBehaviour
{
	public int LevelIndex;
	

	public GameObject sprite_Clear;
	public GameObject sprite_Lock;
	public GameObject sprite_Play;
	public UILabel Label_Name;
	void OnDestroy(){
		sprite_Clear = null;
		sprite_Lock = null;
		sprite_Play = null;
		Label_Name = null;
	}
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnClick ()
	{
	
	}
}
