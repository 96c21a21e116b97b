/*
 * Runs the top-menu panel that browses monthly hall-of-heroes rankings, one month at a time.
 * Initialize starts on the latest month: it registers an undo callback and then loads that month
 * through Coroutine_ChangeCharacter. The previous and next buttons save the shown month before
 * they step it. If the loaded month has no top hero, the coroutine restores the saved month, so
 * the display never lands on an empty month. SettingMonth wraps the month number into 1 to 12 and
 * then refreshes the labels and the Next button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPanel_TopMenu_HallOfHeroes : MonoBehaviour {

	public GameObject	Buttton_Close;
	public GameObject	Button_Next;
	public UILabel		Label_Title;
	public UILabel		Label_PrevMonth;
	public UILabel		Label_NextMonth;

	
	/// <summary>
	/// CurrentMonth is the calendar month shown, while i_Month_No is the month index sent to
	/// HallOfHeroesManager; both always step together.
	/// </summary>
	int CurrentMonth;
	int NextMonth;
	int PrevMonth;

	int	i_Month_No;

	/// <summary>
	/// These hold the last month that loaded successfully, so a failed load can roll back to it.
	/// </summary>
	int	SaveCurMonth;
	int Save_i_Month;
	

	private void Awake()
	{
		PanelRoot.Register<UIPanel_TopMenu_HallOfHeroes>( this );
	}

	/// <summary>
	/// Runs only in the hall-of-heroes state. An Escape key release or touch input puts the
	/// callback back on the stack and leaves the panel open; any other trigger closes it.
	/// </summary>
	private void OnCallback_UndoCommand()
	{
		if( SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_HallOfHeroes )
		{
			if( Input.GetKeyUp( KeyCode.Escape ) )
			{
				UndoRoot.StackCommand( this, new UndoRoot.UndoCommand( this.OnCallback_UndoCommand ) );
				return;
			}

			if( Player_Info.instance.IsUseTouch() )
			{
				UndoRoot.StackCommand( this, new UndoRoot.UndoCommand( this.OnCallback_UndoCommand ) );
				return;
			}
			
			OnClick_Button_Close();
		}
	}

	IEnumerator Start()
	{
		while( !SceneState_SelectChar.instance.isStarted )
		{
			yield return new WaitForEndOfFrame();
		}
	}

	public void Initialize()
	{
		UndoRoot.StackCommand( this, new UndoRoot.UndoCommand( this.OnCallback_UndoCommand ) );

		// Starts one month before the server's current month; for example, server month 5 gives 4.
		CurrentMonth = Player_Info.instance._serverDateTime.GetServerDateTime().Month - 1;
		i_Month_No	 = HallOfHeroesManager.instance.MonthNo - 1;

		SaveCurMonth = CurrentMonth;
		Save_i_Month = i_Month_No;

		SettingMonth();

		StartCoroutine( Coroutine_ChangeCharacter() );
	}

	/// <summary>
	/// The Next button is hidden while the latest month is shown. Wrapping happens after that
	/// check, so a server January (CurrentMonth 0) becomes 12 with neighbours 11 and 1.
	/// </summary>
	void SettingMonth()
	{
		if( CurrentMonth == Player_Info.instance._serverDateTime.GetServerDateTime().Month - 1 )
		{
			Button_Next.SetActive( false );
		}
		else
		{
			Button_Next.SetActive( true );
		}
		
		if( CurrentMonth > 12 || CurrentMonth == 1 )
		{
			PrevMonth	= 12;
			CurrentMonth	= 1;
			NextMonth	= 2;
		}
		else if( CurrentMonth < 1 || CurrentMonth == 12 )
		{
			PrevMonth	= 11;
			CurrentMonth	= 12;
			NextMonth	= 1;
		}
		else	
		{
			PrevMonth	= CurrentMonth - 1;
			NextMonth	= CurrentMonth + 1;
		}

		Label_Title.text  = string.Format( LocaleString.Find(  "HallOfHeroes.Log.Title"), CurrentMonth );
		Label_PrevMonth.text = string.Format( LocaleString.Find( "HallOfHeroes.Log.Button.Month"), PrevMonth );
		Label_NextMonth.text  = string.Format( LocaleString.Find(  "HallOfHeroes.Log.Button.Month"), NextMonth );
	}

	void OnDestroy()
	{
		Label_Title		 = null;
		Label_PrevMonth	 = null;
		Label_NextMonth  = null;		

		Buttton_Close	 = null;
	}

	/// <summary>
	/// The locker is held through both the server request and the creation of the top three. The
	/// waiting message is hidden only after the locker has been released.
	/// </summary>
	IEnumerator Coroutine_ChangeCharacter()
	{
		using( UISyncLoadingLocker locker = new UISyncLoadingLocker() )
		{
			yield return StartCoroutine( HallOfHeroesManager.instance.Coroutine_P_HALL_OF_HERO_TOP_INFO_R( i_Month_No ) );
			
			if( HallOfHeroesManager.instance.HaveTopHero )
			{
				yield return StartCoroutine( SceneState_SelectChar.instance.Coroutine_CreateHallOfHeroesTopThree() );
			}
			else
			{
				// With no top hero, the panel rolls back to the month shown before the step.
				CurrentMonth = SaveCurMonth;
				i_Month_No	 = Save_i_Month;
			}		

			SettingMonth();		
		}		

		if( PanelRoot.Contains<UIPanel_Message_Wating>() )
		{
			PanelRoot.Hide<UIPanel_Message_Wating>();
		}
	}

	void OnClick_Button_Close()
	{				
		if( UITouchBlocker.TryLock() == false )
		{
			return;
		}

		// The same undo callback is removed here, so Escape stops reaching a panel that has been
		// closed.
		UndoRoot.RemoveCommandFromStack( new UndoRoot.UndoCommand( this.OnCallback_UndoCommand ) );
		RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseHallOfHeroes();

		
		PanelRoot.Show<UIPanel_HallOfHeroes>();
	}

	void OnClick_Button_PrevMonth()
	{
		if( UITouchBlocker.TryLock() == false )
		{
			return;
		}

		SaveCurMonth = CurrentMonth;
		Save_i_Month = i_Month_No;
		
		CurrentMonth--;
		i_Month_No--;
		
		StartCoroutine( Coroutine_ChangeCharacter() );
	}

	void OnClick_Button_NextMonth()
	{
		if( UITouchBlocker.TryLock() == false )
		{
			return;
		}
		
		SaveCurMonth = CurrentMonth;
		Save_i_Month = i_Month_No;
		
		CurrentMonth++;
		i_Month_No++; 

		// Stepping past the latest index resets both values to the latest month, shows a message
		// and loads nothing.
		if( i_Month_No > ( HallOfHeroesManager.instance.MonthNo-1 ) )
		{			
			CurrentMonth = Player_Info.instance._serverDateTime.GetServerDateTime().Month - 1;

			i_Month_No	 = HallOfHeroesManager.instance.MonthNo - 1;     
		
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "HallOfHeroes.TopHero.Cant.View.NextMonth" ), null );
			return;
		}


		

		StartCoroutine( Coroutine_ChangeCharacter() );
	}
}
