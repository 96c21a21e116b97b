/*
 * A lazily created singleton: the first read of instance spawns the Framework prefab from
 * Resources, and Start keeps it alive across scene loads.
 */
using UnityEngine;

public class Framework : MonoBehaviour
{
	static Framework _instance = null;
	private Framework()
	{
		_instance = this;
	}
	
	public static Framework instance
	{
		get 
		{
			if( null == _instance )
			{
				string prefabpath = "Prefabs/Framework/Framework";
				GameObject pb = (GameObject)Instantiate( Resources.Load( prefabpath ));
				pb.name = "Framework";
				_instance = pb.GetComponent<Framework>();
			}
			return _instance;
		}
	}

	void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	void Update ()
	{
	}
}
