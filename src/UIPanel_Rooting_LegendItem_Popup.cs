/*
 * Presents one legendary equipment drop as a face-down card that the player taps to reveal. Start
 * sets the face-down state. The first tap starts EventRooting, which stops the card's scale tween,
 * shows the OK button, flips the card with a rotation tween whose finish swaps the back and front
 * effects, then fills the option labels one at a time from the item's description array.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab( "Prefabs/UI/Store/Panel_Rooting_LegendItem_Popup" , "Anchor_Center" )]
public class UIPanel_Rooting_LegendItem_Popup : MonoBehaviour
{
	public UILabel[]		Desc;					// 기본 옵션
	
	public GameObject		UIfx;					// UI 이펙트
	public GameObject		fxObject;				// UI 이펙트
	public GameObject   	fxTrans;				// UI 이펙트 위치
	public UIItem_GachaCard	Item_GachaCard;			// 장비 뽑기 아이템
	public GameObject		ButtonOk;				// 확인하기 버튼
	public GameObject		ArrowMark;				// 위속성 상속 표시 (절대 상속 또는 50%확률 상속)

	public GameObject		BackFx;					// 카드 back
	public GameObject		FrontFx;				// 카드 front
	
	public UILabel			Label_Title;			// 타이틀
	
	/// <summary>
	/// Set only inside EventRooting, two end-of-frame waits after the tap starts it; once set,
	/// further taps are ignored.
	/// </summary>
	bool 					OnClickOne;
	
	void Awake()
	{
		PanelRoot.Register< UIPanel_Rooting_LegendItem_Popup >( this );

		UndoRoot.StackCommand( this, OnClick_Button_Close );
	}
	
	// Use this for initialization
	void Start ()
	{
		BackFx.SetActive(true);
		FrontFx.SetActive(false);
		ButtonOk.SetActive(false);
		ArrowMark.SetActive(false);
		UIfx.SetActive( true );
		Label_Title.text = LocaleString.Find("Shop.LegendItemRooting.Click");
	}
	
	
	void OnClick_Card()		
	{
		if( OnClickOne == true )
		{
			return;
		}
		
		BackFx.SetActive(false);
		
		StartCoroutine( EventRooting() );
	}
	
	public void OpenTweenCard()
	{ 
		// Rotates the card about Y from 0 to 179 degrees with ease-in-out.
		TweenRotation rotCard = Item_GachaCard.GetComponent<TweenRotation>();
		rotCard.Reset();
		rotCard.method = UITweener.Method.EaseInOut;
		rotCard.from = new Vector3(0.0f, 0.0f, 0.0f);
		rotCard.to = new Vector3(0.0f, 179.0f, 0.0f);
		rotCard.Play(true);
		
		rotCard.onFinished = OnFinishedTween;
	}
	
	/// <summary>
	/// When the flip ends, spawns the particle under fxTrans and swaps BackFx for FrontFx.
	/// </summary>
	void OnFinishedTween(UITweener tween)
	{
		// 뒤집어진 카드 파티클
		GameObject effect	= UnityEngine.Object.Instantiate( fxObject, fxTrans.transform.position, Quaternion.identity ) as GameObject;
		effect.transform.parent	= fxTrans.transform;
		BackFx.SetActive(false);
		FrontFx.SetActive(true);
	}
	
	void OnDestroy()
	{	
		for( int i=0; i<Desc.Length; ++i)			
		{
			Desc[i] = null;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{		

	}
	
	void test()
	{
		if( PanelRoot.Contains< UIPanel_EquipItemManufacture >() == true )
		{
			AudioManager.instance.PlayOneShot( 2, @"enchant_success_great" );
		}
		else
		{
			AudioManager.instance.PlayOneShot( 2, @"enchant_success_good" );
		}
	}
	
	public void OnClick_Button_Close()
	{
		PanelRoot.Hide( this );
	}
	
	public IEnumerator EventRooting()
	{
		Label_Title.text = LocaleString.Find("Shop.LegendItemRooting.ClickOpen");
		yield return new WaitForEndOfFrame();
		Item_GachaCard.GetComponent<TweenScale>().enabled = false;
		yield return new WaitForEndOfFrame();
		
		ArrowMark.SetActive(false);
		ButtonOk.SetActive(true);

		OnClickOne = true;
		
		OpenTweenCard();
		
		// test[i] is read for every Desc label, so the array must hold at least Desc.Length
		// entries.
		string[] test = Item_GachaCard.EquipItemInfo.DescArray( EquipItemInfo.E_DescType.eAll );
		
		yield return new WaitForSeconds(0.4f);
		
		bool nextLine = false;
		for( int i=0; i<Desc.Length; ++i)			
		{
			AudioManager.instance.Play( 2, @"enchant_success_normal" );
			Desc[i].text = test[i];
			
			// 영웅 자동 전투 옵션 표시
			if( nextLine == true )
			{			
				Desc[i].GetComponent<TweenPosition>().from = new Vector3( Desc[i].GetComponent<TweenPosition>().from.x, Desc[i].GetComponent<TweenPosition>().from.y-25f);
				Desc[i].GetComponent<TweenPosition>().to   = new Vector3( Desc[i].GetComponent<TweenPosition>().to.x,   Desc[i].GetComponent<TweenPosition>().to.y-25f);
				Desc[i].GetComponent<TweenPosition>().Reset();
				Desc[i].GetComponent<TweenPosition>().Play(true);
				
				Desc[i].GetComponent<TweenScale>().Reset();
				Desc[i].GetComponent<TweenScale>().Play(true);
			}
			
			if( test[i].Contains("\n-") == true )
			{
				nextLine = true;
			}
			
			Desc[i].GetComponent<TweenPosition>().Reset();
			Desc[i].GetComponent<TweenPosition>().Play(true);
			
			Desc[i].GetComponent<TweenScale>().Reset();
			Desc[i].GetComponent<TweenScale>().Play(true);
			
			// Lines appear 0.4 s apart, starting 0.4 s after the flip begins.
			yield return new WaitForSeconds( 0.4f );
		}
		
		yield break;
	}	
}
