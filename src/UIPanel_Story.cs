/*
 * Plays scripted story dialogues. init collects the Story components under a prefab, keyed by
 * object name, and keeps only those whose name, minus "Story_Level_", is a number naming a stage
 * that exists and is not cleared. StartStory shows the panel and runs each StoryAction of the
 * chosen story in turn, displaying its localized comment and waiting for a press. Time.timeScale
 * is switched to the story's value during play and restored afterwards. A played story is removed
 * from the shared dictionary, so it runs once until init rebuilds the dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Story/Panel_Story", "Anchor_BottomLeft")]
public class UIPanel_Story : MonoBehaviour
{
	public	UISprite				graySprite;
	public	UIWindow_Story			storyWindow;
	public	UISprite				commentSprite;
	public	UILabel					commentLabel;
	/// <summary>
	/// Static, so the story set is shared by all instances and by the static StartStory.
	/// </summary>
	private	static Dictionary<string, Story> m_dictionaryStory	= new Dictionary<string, Story>();
	public bool isDone
	{
		get;
		private set;
	}

	private bool m_isPress = false;

	private float m_fOldTimeScale	= 1;
	
	void Awake()
	{
		PanelRoot.Register<UIPanel_Story>(this);
		// Hidden until a story is played.
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		graySprite		= null;
		storyWindow		= null;
		commentSprite	= null;
		commentLabel	= null;
	}

	public void init(GameObject prefab)
	{
		m_dictionaryStory.Clear();
		Story[] stories = prefab.GetComponentsInChildren<Story>(true);
		foreach(Story story in stories)
		{
			// When names repeat, the first Story keeps the key and later ones are skipped.
			if(m_dictionaryStory.ContainsKey(story.name))
			{
				Debug.LogWarning("UIPanel_Story - same key : " + story.name);
				continue;
			}
			
			string strStage				= story.name.Replace("Story_Level_", string.Empty);
			// "Story_Level_12" gives stage 12; a remainder that is not a number makes
			// Convert.ToInt32 throw.
			StageManager.Stage stage	= StageManager.instance.FinedStageAllGroup(System.Convert.ToInt32(strStage));
			if(stage == null)
				continue;
			
			if(stage.isClear)
				continue;

			m_dictionaryStory.Add(story.name, story);
		}
		return;
	}
	void Update()
	{
		if(null == commentLabel)
			return;
	}

	public static IEnumerator StartStory(string i_stringTutorialIndex)
	{
		// A story that is unknown, already cleared or already played ends here without showing the
		// panel.
		if(!m_dictionaryStory.ContainsKey(i_stringTutorialIndex))
			yield break;

		UIPanel_Story panel = PanelRoot.Show<UIPanel_Story>();
		
		yield return panel.StartCoroutine(panel.Coroutine_StartStory(i_stringTutorialIndex));
		// Put away once its routine has ended: switching it off inside would stop that routine.
		panel.gameObject.SetActive(false);
	}

	public IEnumerator Coroutine_StartStory(string i_stringTutorialIndex)
	{
		Story	story = m_dictionaryStory[i_stringTutorialIndex];

		gameObject.SetActive(true);
		storyWindow.gameObject.SetActive(true);

		if(story.grayBackground)
		{
			graySprite.alpha = 0.6f;
			graySprite.gameObject.SetActive(true);
		}

		// The time scale is saved here so it can be restored after every action has run.
		m_fOldTimeScale		= Time.timeScale;
		Time.timeScale	= story.timeScale;
		foreach(StoryAction action in story.storyActionList)
			yield return StartCoroutine(Coroutine_StoryAction(action));

		graySprite.gameObject.SetActive(false);
		storyWindow.gameObject.SetActive(false);

		Time.timeScale		= m_fOldTimeScale ;
		m_dictionaryStory.Remove(i_stringTutorialIndex);
	}

	IEnumerator Coroutine_StoryAction(StoryAction i_turotialAction)
	{
		storyWindow.commentLabel.text	=  LocaleString.Find(i_turotialAction.commentIndex);

		// Presses made during this half second are discarded by the reset below, so a stray tap
		// does not skip the line.
		yield return StartCoroutine(Coroutine_WaitForRealTime(0.5f));

		m_isPress = false;
		while(!m_isPress){
			yield return new WaitForEndOfFrame();
		}
	}

	void OnPress(bool i_isPress)
	{
		if (i_isPress) {
			m_isPress = true;
		}
	}

	/// <summary>
	/// Counts unscaled real time, so the wait still ends when the story's time scale is zero; the
	/// &lt;= test waits at least i_fTime.
	/// </summary>
	private IEnumerator Coroutine_WaitForRealTime(float i_fTime)
	{
		float waitTime = 0;
		float lastTime = Time.realtimeSinceStartup;
		while(waitTime <= i_fTime) { 
			waitTime += Time.realtimeSinceStartup - lastTime; 
			lastTime = Time.realtimeSinceStartup; 
			yield return new WaitForEndOfFrame(); 
		}
	}
}
