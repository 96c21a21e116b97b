/*
 * Keeps a tagged SecurityObject alive and, while it runs, polls GameKernel.SecureNumberMonitor
 * every 0.1 seconds. CheckAlive creates the object when none has the tag, and destroys one that
 * lacks the component, is inactive or has it disabled, so a later call can create a fresh one.
 * When the check fails, Coroutine_Security sends an encrypted detection log with the player's user
 * number and platform data, waits for the call, shows UIPanel_HackExit and stops polling.
 */
using UnityEngine;
using System.Collections;

public class SecurityObject : MonoBehaviour
{
    public static void CheckAlive()
    {
        GameObject gameObject = GameObject.FindGameObjectWithTag("SecurityObject");
        
        if(gameObject == null)
        {
            gameObject = new GameObject("SecurityObject");
            gameObject.AddComponent<SecurityObject>();
            // The SecurityObject tag must exist in the project's tag list; Unity throws when an
            // undefined tag is assigned.
            gameObject.tag = "SecurityObject";
        }
        else
        {
            if(gameObject.GetComponent<SecurityObject>() == null)
            {
                // Destroy takes effect at the end of the frame, so another CheckAlive in the same
                // frame still finds this object.
                Destroy(gameObject);
                gameObject = null;
                return;
            }
            
            if(gameObject.activeSelf == false)
            {
                Destroy(gameObject);
                gameObject = null;
                return;
            }
            
            if(gameObject.GetComponent<SecurityObject>().enabled == false)
            {
                Destroy(gameObject);
                gameObject = null;
                return;
            }
        }
    }
    
	void Start ()
    {
        StartCoroutine(Coroutine_Security());
    }

    IEnumerator Coroutine_Security()
    {
        while ( true )
        {
            if( false == GameKernel.SecureNumberMonitor.Check() )
            {
                var webFacade = new WebServiceFacade<Auth>();
                webFacade.Service.EShdValue = CryptoFacade._header;

                CoroutineExention.Coroutine<o_h_detect_log_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_h_detect_log_c, i_h_detect_log_c, Auth> ( webFacade
                    , new CryptoFacade.serviceMethod<o_h_detect_log_c, i_h_detect_log_c>( webFacade.Service.HDetect )
                    , new CryptoFacade.encryptServiceMethod( webFacade.Service.BeginSP_CALL_RAW )
                    , new CryptoFacade.encryptServiceMethodEnd( webFacade.Service.EndSP_CALL_RAW )
                    , new i_h_detect_log_c()
                    {
                        i_user_no       = Player_Info.instance.User_no,
                        i_platform_type = Player_Info.instance.PlatformType,
                        i_platform_user_id = Player_Info.instance.PlatformUserID
                    } 
                );

                yield return arEncrypt.coroutine;
                
                // The exit panel is shown whatever the request returned.
                PanelRoot.Show<UIPanel_HackExit>();
                yield break;
            }

            yield return new WaitForSeconds( 0.1f );
        }
    }
}
