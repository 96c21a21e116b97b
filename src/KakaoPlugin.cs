using UnityEngine;
using System;
using LitJson;

using DateTime = System.DateTime;

// NativeExtension 예제를 보시면 KakaoNativeExtension 클래스를 이용하고 있습니다.
// 이 코드는 주로 UI처리를 하거나 request 요청 결과 처리를 담당하며, 
// NativeExtension API는 Instance 변수를 이용해 직접 호출하도록 합니다.
public class KakaoPlugin : MonoBehaviour {
	private Patcher m_patcher = null;

    private static KakaoPlugin _instance;
    private static bool isInitialized = false;

	public DateTime leaderboardlastUpdateTime = DateTime.Now;

    public static KakaoPlugin Instance
    {
        get
        {
            // A Unity object converts to false when null or destroyed, so a destroyed instance is
            // looked up again.
            if( _instance == false )
            {
                _instance = FindObjectOfType(typeof(KakaoPlugin)) as KakaoPlugin;

                if( _instance == false )
                {
                    var obj = new GameObject();
                    obj.name = "KakaoPlugin";

                    _instance = obj.AddComponent(typeof(KakaoPlugin)) as KakaoPlugin;
                    // Only a newly created object is kept across loads. A found instance is not
                    // marked.
                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

	void Awake() {
	}
    
    /*
      * System Init - 최초 한번 Init 호출
      * Authorized 상태확인 - 이미 초기화된 경우 Authorized 호출
      */
	public void Initialize() {
        // isInitialized is static, so it survives a replaced instance. Later calls only re-check
        // authorization.
        if (!isInitialized) {
            KakaoNativeExtension.Instance.Init(this.onInitComplete, this.onTokens);
		} else {
            KakaoNativeExtension.Instance.Authorized(this.onAuthorized);
		}
	}

    // Authorized 상태 체크 콜백
    void onAuthorized(bool _authorized) {

		GameObject go = GameObject.Find("Patcher");
		if (go != null) {
			m_patcher = go.GetComponent<Patcher>();
		}

		// Without a Patcher object in the scene, the authorization result is dropped.
		if (m_patcher == null) {
			return;
		}

		// 로그인중...
		if (_authorized) {
            m_patcher.KakaoAuthComplete();
			} else {
            m_patcher.KakaoInitComplete();
		}
	}

    // Init complete callback
    void onInitComplete() {
        isInitialized = true;
        KakaoNativeExtension.Instance.Authorized(this.onAuthorized); // Authortized check
    }

    void onTokens()
    {
        if (KakaoNativeExtension.hasValidTokenCache())
        {
            Debug.Log ("KakaoPlugin onTokens call hasValidTokenCache - true");
        }
        else
        {
            // No valid token cache resets player info, reloads the Patch level and asks for the
            // terms again.
            Debug.Log("KakaoPlugin onTokens call hasValidTokenCache - false");
            Player_Info.instance.Initialize();
            LevelFacade.LoadLevel("Patch");
            GameOption.readTerms = false;
        }
    }
}
