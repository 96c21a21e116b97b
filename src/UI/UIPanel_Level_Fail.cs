using System.Collections;
using UnityEngine;

/// <summary>
/// Result panel of a lost level: the background fades in, the fail banner follows, and a second
/// later the panel sets isDone, which the level waits for. With the close button shown (for the
/// giant boss, or by ShowButtonClose) it stays until OnClick_Close. UIPanel_Level_Lose plays its
/// own sequence through Coroutine_LevelFail.
/// </summary>
[UIPanelPrefab("Prefabs/UI/Level/LevelFailPanel", "Anchor_Center")]
public class UIPanel_Level_Fail : MonoBehaviour
{
	public UISprite graySprite;
	public UISprite backgroundSprite;
	public UISprite backgroundSprite_L;
	public UISprite backgroundSprite_R;
	public UISprite levelFailSprite;
	public PlaySoundOneShot levelFailSound;
	public float backgroundFadeInTime = 0.2f;
	public float levelFailFadeInTime = 0.5f;

	public GameObject nodeButtonClose;
	public UIPanel Panel_GuildGiantBossResult;
	public UILabel Label_GuildGiantBossScore;
	public UILabel Label_GuildGiantBossGuildPoint;
	public UILabel Label_GuildGiantBossLoyaltyPoint;
	public UILabel Label_GuildGiantBossLastDamage;
	public UILabel Label_GuildGiantBossDamage;

	public bool isDone { get; protected set; }

	public ulong GuildGiantBossScore { set { Label_GuildGiantBossScore.text = value.ToString(); } }
	public ulong GuildGiantBossGuildPoint { set { Label_GuildGiantBossGuildPoint.text = value.ToString(); } }
	public uint GuildGiantBossLoyaltyPoint { set { Label_GuildGiantBossLoyaltyPoint.text = value.ToString(); } }
	public string GuildGiantBossLastDamage { set { Label_GuildGiantBossLastDamage.text = value; } }
	public int GuildGiantBossDamage { set { Label_GuildGiantBossDamage.text = value.ToString(); } }

	void Awake()
	{
		PanelRoot.Register<UIPanel_Level_Fail>(this);
		nodeButtonClose.SetActive(false);
	}

	void Start()
	{
		isDone = false;
		StartCoroutine(Coroutine_LevelFail());
	}

	public void ShowButtonClose()
	{
		nodeButtonClose.SetActive(true);
	}

	protected virtual IEnumerator Coroutine_LevelFail()
	{
		graySprite.alpha = 0f;
		backgroundSprite.alpha = 0f;
		backgroundSprite_L.alpha = 0f;
		backgroundSprite_R.alpha = 0f;
		levelFailSprite.alpha = 0f;
		Panel_GuildGiantBossResult.gameObject.SetActive(false);

		foreach (float factor in FixedLoops.SinFactor(backgroundFadeInTime, 1f))
		{
			graySprite.alpha = factor * 0.3f;
			backgroundSprite.alpha = factor;
			backgroundSprite_L.alpha = factor;
			backgroundSprite_R.alpha = factor;
			yield return new WaitForFixedUpdate();
		}

		levelFailSound.Play();
		foreach (float factor in FixedLoops.SinFactor(levelFailFadeInTime, 1f))
		{
			levelFailSprite.alpha = factor;
			yield return new WaitForFixedUpdate();
		}

		if (Level.instance.type == Level.eType.GiantBoss)
		{
			Panel_GuildGiantBossResult.gameObject.SetActive(true);
			foreach (float factor in FixedLoops.SinFactor(0.2f, 1f))
			{
				Panel_GuildGiantBossResult.alpha = factor;
				yield return new WaitForFixedUpdate();
			}
			nodeButtonClose.SetActive(true);
		}

		yield return new WaitForSeconds(1f);
		// With the close button showing, OnClick_Close ends the panel.
		if (!nodeButtonClose.activeSelf)
			isDone = true;
	}

	void OnClick_Close()
	{
		isDone = true;
	}
}
