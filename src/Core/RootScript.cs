using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The root object of the game, kept across scenes. At app start it runs every [AppInitializer]
/// class by Priority (lowest first, equal priorities by class name); at each scene load it runs
/// the scene's [SceneInitializer]s (which bring up its first screen) and hands its
/// [SceneLateStarter]s to a SceneInitHelper. It holds the service registry, runs coroutines that
/// must outlive screens, and the common handling of web calls.
/// </summary>
public class RootScript : MonoBehaviour
{
	public interface IAppInitializer
	{
		void InitializeApplication();
	}

	public interface ISceneInitializer
	{
		void InitializeScene();
	}

	public const string Anchor_Center = "Anchor_Center";

	public static class SOUND_ID
	{
		public const int SND2D = 2;
	}

	public const string FirstSceneName = "Patch";

	static RootScript instance;
	string startedScene;
	static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
	static WebServiceHelper webServiceHelper = new DefaultWebServiceHelper();

	public static WebServiceHelper WebServiceHelper { get { return webServiceHelper; } }

	void Awake()
	{
		// A scene that brings its own root object again keeps the first one.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);

		foreach (Type type in FindInitializers(typeof(AppInitializerAttribute), null))
		{
			Debug.Log(string.Format("RootScript: app initializer {0} ({1})", type.Name, PriorityOf(type, typeof(AppInitializerAttribute))));
			try
			{
				((IAppInitializer)Activator.CreateInstance(type, true)).InitializeApplication();
			}
			catch (Exception e)
			{
				Debug.LogError(string.Format("RootScript: {0} failed: {1}", type.Name, e));
			}
		}
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	void Start()
	{
		if (instance == this)
		{
			StartScene(Application.loadedLevelName);
		}
	}

	void Update()
	{
		// A level load ends the scene's objects but keeps this one: the new scene starts here.
		if (instance == this && Application.loadedLevelName != startedScene)
		{
			StartScene(Application.loadedLevelName);
		}
	}

	void StartScene(string sceneName)
	{
		startedScene = sceneName;
		if (string.IsNullOrEmpty(sceneName))
		{
			sceneName = FirstSceneName;
		}
		Debug.Log("RootScript: scene " + sceneName);

		foreach (Type type in FindInitializers(typeof(SceneInitializer), sceneName))
		{
			Debug.Log("RootScript: scene initializer " + type.Name);
			((ISceneInitializer)Activator.CreateInstance(type, true)).InitializeScene();
		}

		List<Type> lateStarters = FindInitializers(typeof(SceneLateStarter), sceneName);
		if (lateStarters.Count > 0)
		{
			SceneInitHelper helper = new GameObject("SceneInitHelper").AddComponent<SceneInitHelper>();
			foreach (Type type in lateStarters)
			{
				helper.initializers.Add((ISceneInitializer)Activator.CreateInstance(type, true));
			}
		}
	}

	/// <summary>
	/// The classes carrying the attribute (for the scene, when given), in the order they run.
	/// </summary>
	public static List<Type> FindInitializers(Type attributeType, string sceneName)
	{
		List<Type> found = new List<Type>();
		foreach (Type type in typeof(RootScript).Assembly.GetTypes())
		{
			Attribute attribute = Attribute.GetCustomAttribute(type, attributeType);
			if (attribute == null)
			{
				continue;
			}
			if (sceneName != null && (string)attributeType.GetProperty("SceneName").GetValue(attribute, null) != sceneName)
			{
				continue;
			}
			found.Add(type);
		}
		found.Sort(delegate(Type a, Type b)
		{
			int order = PriorityOf(a, attributeType).CompareTo(PriorityOf(b, attributeType));
			return order != 0 ? order : string.CompareOrdinal(a.Name, b.Name);
		});
		return found;
	}

	static int PriorityOf(Type type, Type attributeType)
	{
		Attribute attribute = Attribute.GetCustomAttribute(type, attributeType);
		return (int)attributeType.GetField("Priority").GetValue(attribute);
	}

	//--------------------------------------------------------------------------------------------
	// service registry

	public static void Register<T>(T service)
	{
		services[typeof(T)] = service;
	}

	public static T Get<T>()
	{
		object service;
		if (services.TryGetValue(typeof(T), out service))
		{
			return (T)service;
		}
		return default(T);
	}

	public static bool ContainsKey<T>()
	{
		return services.ContainsKey(typeof(T));
	}

	public static void UnRegster<T>()
	{
		services.Remove(typeof(T));
	}

	//--------------------------------------------------------------------------------------------
	// coroutines and web calls

	/// <summary>
	/// Runs the routine on the root object, so it goes on when the screen that started it closes.
	/// </summary>
	public static Coroutine StartRootCoroutine(IEnumerator routine)
	{
		return instance.StartCoroutine(routine);
	}

	public static void RegisterWebServiceHelper(WebServiceHelper helper)
	{
		webServiceHelper = helper;
	}

	/// <summary>
	/// Waits for an asynchronous web call: the waiting popup shows after DelayWaiting seconds and
	/// the timeout popup after DelayTimeout (0 turns either off); the popups go when it answers.
	/// </summary>
	public static Coroutine WaitWebService(IAsyncResult asyncResult)
	{
		return StartRootCoroutine(Coroutine_WaitWebService(asyncResult));
	}

	static IEnumerator Coroutine_WaitWebService(IAsyncResult asyncResult)
	{
		WebServiceHelper helper = webServiceHelper;
		float start = Time.realtimeSinceStartup;
		bool waitingShown = false;
		bool timeoutShown = false;
		while (!asyncResult.IsCompleted)
		{
			float elapsed = Time.realtimeSinceStartup - start;
			if (!waitingShown && helper.DelayWaiting > 0f && elapsed >= helper.DelayWaiting)
			{
				waitingShown = true;
				helper.ShowWaiting();
			}
			if (!timeoutShown && helper.DelayTimeout > 0f && elapsed >= helper.DelayTimeout)
			{
				timeoutShown = true;
				helper.ShowTimeout();
			}
			yield return null;
		}
		if (waitingShown || timeoutShown)
		{
			helper.ClearPopup();
		}
	}

	/// <summary>
	/// Shows the server's error of an answer (its o_result) and waits until the player has closed
	/// the popup.
	/// </summary>
	public static Coroutine HandleLogicErrorWebService<TOutput>(TOutput output) where TOutput : class, new()
	{
		return StartRootCoroutine(Coroutine_HandleLogicError(output));
	}

	static IEnumerator Coroutine_HandleLogicError<TOutput>(TOutput output) where TOutput : class, new()
	{
		WebServiceHelper helper = webServiceHelper;
		helper.HandleLogicError(output);
		while (helper.IsWaitingPopup())
		{
			yield return null;
		}
	}
}
