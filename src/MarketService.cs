/*
 * Keeps one MarketService for the app and builds the Google Play component on it; callers reach it
 * through instance and then call InitializeMarket.
 */
using UnityEngine;
using Markets;


public class MarketService : MonoBehaviour {

	private static MarketService _instance;

	public static MarketService instance
	{
		get
		{
			if(!_instance)
			{
				// An object already in the scene is reused, and only a newly created one is marked
				// to survive scene loads.
				_instance = FindObjectOfType(typeof(MarketService)) as MarketService;
				if( !_instance )
				{
					GameObject obj = new GameObject();
					obj.name = "MarketService";
					_instance = obj.AddComponent(typeof(MarketService)) as MarketService;
					
					DontDestroyOnLoad(_instance);
				}
			}
			return _instance;
		}
	}
	
	public GooglePlay			googlePlay;	
	
	public void InitializeMarket()
	{
		// A non-null googlePlay acts as the initialized flag, so later calls only log.
		if(null != googlePlay) {
			Debug.Log ("MarketService Already Initialized");
			return;
		}
		googlePlay = gameObject.AddComponent(typeof(GooglePlay)) as GooglePlay;
		googlePlay.Initialize();
	}
}
