/*
 * Provides a persistent singleton component that picks an IPlatform implementation from the
 * runtime platform, adds it to its own game object and forwards calls to it. Each forwarding
 * method checks the shared static platform field and does nothing, logs, or returns an empty
 * string or false until InitializePlatform has run. Login works through callbacks: ShowLoginDialog
 * stores two delegates, and OnAuthComplete or OnAuthError invokes one of them and then clears
 * both. A coroutine also refreshes a seed through an encrypted web service call, at most once
 * every 20 minutes.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;

// for reflection
using Delegate = System.Delegate;

public class PlatformService : MonoBehaviour {

    private static PlatformService _instance;
    public static PlatformService instance
    {
        get
        {
            // Unity's bool conversion treats a destroyed component as missing, so a destroyed
            // instance is found again or recreated.
            if ( !_instance )
            {
                // An instance already in the scene is reused as it is; only a newly created object
                // is marked DontDestroyOnLoad.
                _instance = FindObjectOfType( typeof ( PlatformService ) ) as PlatformService;
                if ( !_instance )
                {
                    GameObject obj = new GameObject();
                    obj.name = "PlatformService";
                    _instance = obj.AddComponent( typeof ( PlatformService ) ) as PlatformService;
                    DontDestroyOnLoad( _instance );
                }
            }
            return _instance;
        }
    }
  
    /// <summary>
    /// The account a user signs in with, as the login request's platform type.
    /// </summary>
    public enum PLATFORM
    {
        GOOGLE_PLAY = 1,
        KAKAO = 2,
    }

    // calls from platforms
    public delegate void delegateOnAuthComplete(string account_id, string authToken);
    public delegate void delegateOnAuthError(string error);
    public delegateOnAuthComplete onAuthCompleteDelegate = null;
    public delegateOnAuthError onAuthErrorDelegate = null;
    /* -----------------------------------------------------------------------------------------------------------
        ------------------- Platform Interface --------------------------
        ----------------------------------------------------------------------------------------------------------- */

    static PlatformServices.IPlatform platform = null;

    /// <summary>
    /// The platform field is static, so once any PlatformService has initialized, later calls on
    /// any instance return early. On an unlisted runtime platform the field stays null and every
    /// forwarding call stays a no-op.
    /// </summary>
    public void InitializePlatform()
    {
        if ( platform != null )
        {
            Debug.Log( "PlatformService Already Initialized" );
            return;
        }

        // @@ check platform here
        switch ( Application.platform )
        {
            case RuntimePlatform.Android:
                platform = gameObject.AddComponent<PlatformServices.Android>();
                break;
            case RuntimePlatform.IPhonePlayer:
                platform = gameObject.AddComponent<PlatformServices.AppleIos>();
                break;
            case RuntimePlatform.WindowsEditor:
                platform = gameObject.AddComponent<PlatformServices.WindowsEditor>();
                break;
            case RuntimePlatform.OSXEditor:
                // The macOS editor reuses the WindowsEditor implementation.
                platform = gameObject.AddComponent<PlatformServices.WindowsEditor>();
                break;
            default:
                Debug.Log( "Device Not Supported : " + Application.platform );
                break;
        }

        if ( platform != null )
            platform.Initialize();
    }

    public static void ShowPauseMenu()
    {
        if ( platform == null )
        {
            Debug.Log( "PlatformService Not Initialized" );
            return;
        }

        platform.ShowPauseMenu();
    }

    public static void HidePauseMenu()
    {
        if ( platform == null )
        {
            Debug.Log( "PlatformService Not Initialized" );
            return;
        }

        platform.HidePauseMenu();
    }

    public static void TryExit()
    {
        if ( platform == null )
        {
            Debug.Log( "PlatformService Not Initialized" );
            return;
        }

        platform.TryExit();
    }

    public void ReportDeviceToken()
    {
        if ( platform == null )
        {
            Debug.Log( "PlatformService Not Initialized" );
            return;
        }

        platform.ReportDeviceToken();
    }

    public void ShowLoginDialog( delegateOnAuthComplete callback, delegateOnAuthError errorCallback )
    {
        if ( platform == null )
        {
            Debug.Log( "PlatformService Not Initialized" );
            return;
        }

        // Replaces any callbacks from an earlier pending request. When the platform is missing,
        // neither callback is stored and neither will ever fire.
        onAuthCompleteDelegate = callback;
        onAuthErrorDelegate = errorCallback;

        
        platform.ShowLoginDialog();
    }

    public string GetMyPhoneNumber()
    {
        if ( platform == null )
        {
            Debug.Log( "PlatformService Not Initialized" );
            return string.Empty;
        }
        string number = platform.GetMyPhoneNumber();
        // Null from the platform is turned into an empty string, so callers only need to test for
        // empty.
        if ( string.IsNullOrEmpty( number ) )
            return string.Empty;

        return number;
    }

    public IEnumerator Coroutine_UpdateXignCode()
    {
        DateTime now = DateTime.Now;
        // 60*20 is 1200 seconds; a seed refreshed 600 seconds ago gives 600 <= 1200, so the
        // coroutine ends without a request.
        if ( ( now.Subtract( CryptoFacade.XcSeedUpdated ) ).TotalSeconds <= ( 60*20) ) yield break;

        WebServiceFacade<Auth> webFacade = new WebServiceFacade<Auth>();

        // The header value has to be on the service before the encrypted call is built.
        webFacade.Service.EShdValue = CryptoFacade._header;

        // Calls XcUpt through the begin and end raw-call pair, sending the player's user number.
        CoroutineExention.Coroutine<o_upt_sd> arEncrypt =
            CryptoFacade.EncryptCallServiceEx<o_upt_sd, i_upt_sd, Auth> ( webFacade,
                new CryptoFacade.serviceMethod<o_upt_sd, i_upt_sd> ( webFacade.Service.XcUpt ),
                new CryptoFacade.encryptServiceMethod ( webFacade.Service.BeginSP_CALL_RAW ),
                new CryptoFacade.encryptServiceMethodEnd ( webFacade.Service.EndSP_CALL_RAW ),
                new i_upt_sd () { un = Player_Info.instance.User_no } );
        yield return arEncrypt.coroutine;
        o_upt_sd output = arEncrypt.Value;
        // The seed and its timestamp change only when a non-empty seed comes back, so a failed
        // refresh is tried again on the next run.
        if(false == string.IsNullOrEmpty( output.o_xc_seed ))
        {
            CryptoFacade.XcSeed = output.o_xc_seed;
            CryptoFacade.XcSeedUpdated = DateTime.Now;
        }
      
        yield break;
    }

    public string GetXignCodeHash( string seed )
    {
        if ( platform == null )
        {
            Debug.Log( "PlatformService Not Initialized" );
            return string.Empty;
        }
        string hash = platform.GetXignCodeHash( seed );
        if ( string.IsNullOrEmpty( hash ) )
            return string.Empty;
        return hash;
    }


    /* -----------------------------------------------------------------------------------------------------------
        ------------------- delegates --------------------------
        ----------------------------------------------------------------------------------------------------------- */

    public void OnAuthComplete( string jsonResult )
    {
        // A result with no pending request is ignored without being parsed.
        if ( onAuthCompleteDelegate == null )
            return;

        JsonData jsonData = JsonMapper.ToObject( jsonResult );
        // Expects a JSON object with userId and authToken fields.
        string account_id = jsonData[ "userId" ].ToString();
        string authToken = jsonData[ "authToken" ].ToString();

        onAuthCompleteDelegate( account_id, authToken );

        // Both callbacks are cleared so a repeated result can't fire a second time.
        onAuthCompleteDelegate = null;
        onAuthErrorDelegate = null;
    }

    public void OnAuthError( string message )
    {
        // The error is logged even when no request is waiting.
        Debug.Log( string.Format( "OnAuthError : {0}", message ) );
        if ( onAuthErrorDelegate == null )
            return;

        onAuthErrorDelegate( message );

        onAuthCompleteDelegate = null;
        onAuthErrorDelegate = null;
    }

    public void OnKakaoPaymentResult( string message )
    {
    }

    /// <summary>
    /// Returns false when uninitialized; otherwise returns the platform's own result.
    /// </summary>
    public bool Vibrate( long milliseconds )
    {
        if ( platform == null ) return false;

        return platform.VIbrate( milliseconds );
    }

    /// <summary>
    /// Unlike the methods above, these Cauly calls skip silently without logging when
    /// uninitialized.
    /// </summary>
    public void SetCaulyUserID( string id )
    {
        if ( platform == null ) return;

        platform.SetCaulyUserID( id );
    }

    public void ReportCaulyAction( string action )
    {
        if ( platform == null ) return;

        platform.ReportCaulyAction( action );
    }

    public void ReportCaulyExecution( string execution )
    {
        if ( platform == null ) return;

        platform.ReportCaulyExecution( execution );
    }

    public void ShowCaulyOfferwall()
    {
        if ( platform == null ) return;

        platform.ShowCaulyOfferwall();
    }
}
