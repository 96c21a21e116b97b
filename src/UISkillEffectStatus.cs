/*
 * Shows the active effects of a Formula as a grid of cooldown icons taken from this object's child
 * sprites. The formula setter calls Refresh, which returns every sprite to a pool, and then
 * Build_SkillEffect, which moves sprites from the pool into a dictionary keyed by effect and lays
 * them out in rows. FixedUpdate copies each shown effect's lifeTime into its sprite every physics
 * step. Clicking a sprite writes that effect's description to noticeText, yellow for buffs and red
 * otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UISkillEffectStatus : MonoBehaviour {
	
	public UINoticeText noticeText;
	/// <summary>
	/// Icons per grid row; Build_SkillEffect divides by it, so zero would throw.
	/// </summary>
	public int row = 6;

	/// <summary>
	/// Spacing between icons: x per column to the right, y per row downward.
	/// </summary>
	public Vector3 SkillEffectGab = new Vector3(40.0f, 0.0f, 0.0f);

	private Formula m_formula;
	private List<UICoolTimeSprite_SkillEffect> m_listSpriteSkillEffect = new List<UICoolTimeSprite_SkillEffect>() ;
	private List<UISkillEffect> m_poolUISkillEffect = new List<UISkillEffect>();
	private Dictionary<Formula_Effect, UISkillEffect> m_dictionaryUISkillEffect = new Dictionary<Formula_Effect, UISkillEffect>() ;
	/// <summary>
	/// Scratch list reused by Build_SkillEffect, first for the formula's current effects and then
	/// for the effects to retire.
	/// </summary>
	private List<Formula_Effect> listKey = new List<Formula_Effect>(32);
	
	#region MonoInterface
	void Awake()
	{
		UICoolTimeSprite_SkillEffect[] arraySprite = GetComponentsInChildren<UICoolTimeSprite_SkillEffect>();
		foreach ( UICoolTimeSprite_SkillEffect spriteSkillEffect in arraySprite )
		{
			m_listSpriteSkillEffect.Add(spriteSkillEffect);
			spriteSkillEffect.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Polls once per fixed step until Level.instance and the player avatar exist, then ends
	/// without further work.
	/// </summary>
	IEnumerator Start()
	{
		while (true)
		{
			if ( null != Level.instance && null != AvatarManager.instance.avatarPlayer )
			{
				break;
			}
			yield return new WaitForFixedUpdate();
		}
	}

	void FixedUpdate()
	{
		if ( formula == null )
		{
			return;
		}

		// The dictionary is null only after OnDestroy has run.
		if ( m_dictionaryUISkillEffect == null )
		{
			return ;
		}

		Dictionary<Formula_Effect, UISkillEffect>.Enumerator fondEffect = m_dictionaryUISkillEffect.GetEnumerator();
		while (fondEffect.MoveNext())
		{
			KeyValuePair<Formula_Effect, UISkillEffect> pair = fondEffect.Current;

			// Keeps the cooldown display in step with the effect's remaining lifeTime.
			pair.Value.coolTimeSprite.coolTime = pair.Value.formulaEffect.lifeTime ;
		}
	}

	void OnDestroy()
	{
		noticeText = null;
		m_formula = null;
		m_listSpriteSkillEffect = null;
		m_poolUISkillEffect = null;
		m_dictionaryUISkillEffect = null;
	}
	#endregion

	#region public Function

	public Formula formula
	{
		get
		{
			return m_formula;
		}

		set
		{
			m_formula = value;
			// Refresh must come first: it empties the dictionary, so every effect is treated as
			// new by the build that follows.
			Refresh();
			Build_SkillEffect();
		}
	}

	public void Refresh()
	{
		// Entries still in the dictionary are dropped, not returned; the loop below rebuilds one
		// fresh entry per child sprite, hidden and wired to the click handler.
		m_poolUISkillEffect.Clear();
		m_dictionaryUISkillEffect.Clear() ;

		for (int i = 0; i < m_listSpriteSkillEffect.Count; i++)
		{
			UICoolTimeSprite_SkillEffect spriteSkillEffect = m_listSpriteSkillEffect[i];

			UISkillEffect UISkillEffect = new UISkillEffect();
			UISkillEffect.formulaEffect = null ;
			UISkillEffect.coolTimeSprite = spriteSkillEffect;
			UISkillEffect.coolTimeSprite.delegateOnClickEvent = OnClick_UICoolTimeSprite_Skilleffect ;
			UISkillEffect.coolTimeSprite.gameObject.SetActive(false);
			m_poolUISkillEffect.Add(UISkillEffect);
		}

	}

	public void Build_SkillEffect()
	{
		if ( formula == null )
		{
			return ;
		}

		Dictionary<Formula_Effect, UISkillEffect>.Enumerator fondEffect = m_dictionaryUISkillEffect.GetEnumerator();
		while (fondEffect.MoveNext())
		{
			KeyValuePair<Formula_Effect, UISkillEffect> pair = fondEffect.Current;
			// Every shown entry is marked dead here; effects still listed by the formula are
			// revived below and the rest are retired at the end.
			pair.Value.isAlive = false;
		}

		listKey.Clear();
		int iCnt = 0 ;
		formula.GetUIFormulaEffectDatas (listKey);

		Formula_Effect formulaEffect_new = null ;
		for ( int iEffectCnt = 0 ; iEffectCnt < listKey.Count; iEffectCnt++ )
		{
			formulaEffect_new = listKey[iEffectCnt] ;

			if ( m_dictionaryUISkillEffect.ContainsKey(formulaEffect_new) )
			{
				m_dictionaryUISkillEffect[formulaEffect_new].isAlive = true ;
				// iCnt is the grid slot, counted in the formula's order over the effects that end
				// up with an icon.
				m_dictionaryUISkillEffect[formulaEffect_new].iCnt = iCnt++;
			}
			else
			{
				// Pool size caps the icons at the number of child sprites.
				if (m_poolUISkillEffect.Count == 0)
				{
					Debug.Log("m_poolUISkillEffect is empty!!");
					// With the pool empty this effect is skipped; later known effects still keep
					// their icons.
					continue;
				}

				UISkillEffect UISkillEffect = m_poolUISkillEffect[0];
				m_poolUISkillEffect.RemoveAt(0);

				UISkillEffect.coolTimeSprite.gameObject.SetActive(true);
				UISkillEffect.isAlive = true;
				UISkillEffect.formulaEffect = formulaEffect_new;
				UISkillEffect.coolTimeSprite.coolTime = formulaEffect_new.lifeTime;
				UISkillEffect.coolTimeSprite.backgroundSprite.spriteName = formulaEffect_new.effectInfo.SpriteName ;
				UISkillEffect.iCnt = iCnt++;

				m_dictionaryUISkillEffect.Add (formulaEffect_new, UISkillEffect);
				// 공사중 아이콘이여서 String를 출력해 줍니다.
				if (false == UISkillEffect.coolTimeSprite.backgroundSprite.isValid)
				{
					Debug.LogWarning(string.Format("Invalid skilleffect sprite : effectinfo index = {0}, spriteName = {1}", formulaEffect_new.effectInfo.Index, formulaEffect_new.effectInfo.SpriteName));

					// A name the atlas does not hold falls back to a fixed placeholder icon.
					UISkillEffect.coolTimeSprite.backgroundSprite.spriteName = "icon_debuff_magic_defense"; 
				}

				if (UISkillEffect.formulaEffect.effectInfo.IsBuff == true)
				{
					noticeText.color = Color.yellow;
				}
				else
				{
					noticeText.color = Color.red;
				}

				// Each newly shown effect overwrites the notice, so after a build it describes the
				// last new effect.
				noticeText.text  = UISkillEffect.formulaEffect.GetDescString();
			}
		}

		listKey.Clear () ;
		fondEffect = m_dictionaryUISkillEffect.GetEnumerator();
		while (fondEffect.MoveNext())
		{
			KeyValuePair<Formula_Effect, UISkillEffect> pair = fondEffect.Current;

			if (pair.Value.isAlive == true )
			{
				// With row 6, iCnt 7 gives column 7 % 6 = 1 and row 7 / 6 = 1, so x =
				// SkillEffectGab.x and y = -SkillEffectGab.y.
				Vector3 ndGab = new Vector3 (SkillEffectGab.x * (float)(pair.Value.iCnt % row), -(SkillEffectGab.y) * (float)(pair.Value.iCnt / row), 0.0f);
				pair.Value.coolTimeSprite.transform.localPosition = ndGab ;
			}
			else
			{
				listKey.Add(pair.Value.formulaEffect) ;
			}
		}

		// Dead entries are collected first and removed afterwards because the dictionary cannot
		// change while being enumerated; each sprite is hidden and its entry goes back to the
		// pool.
		for (int iEffectCnt = listKey.Count - 1 ; iEffectCnt >= 0 ;iEffectCnt --)
		{
			m_dictionaryUISkillEffect[listKey[iEffectCnt]].coolTimeSprite.gameObject.SetActive(false);
			m_poolUISkillEffect.Add(m_dictionaryUISkillEffect[listKey[iEffectCnt]]);
			m_dictionaryUISkillEffect.Remove(listKey[iEffectCnt]);
		}
	}

	public void OnClick_UICoolTimeSprite_Skilleffect(UICoolTimeSprite_SkillEffect i_spriteSkillEffect)
	{
		if ( formula == null )
		{
			return ;
		}

		Dictionary<Formula_Effect, UISkillEffect>.Enumerator fondEffect = m_dictionaryUISkillEffect.GetEnumerator();
		while (fondEffect.MoveNext())
		{
			UISkillEffect UISkillEffect = fondEffect.Current.Value;

			// Matched by sprite reference; a sprite not in the dictionary leaves the notice as it
			// was.
			if (UISkillEffect.coolTimeSprite == i_spriteSkillEffect)
			{
				if (UISkillEffect.formulaEffect.effectInfo.IsBuff == true)
				{
					noticeText.color = Color.yellow;
				}
				else
				{
					noticeText.color = Color.red;
				}

				noticeText.text = UISkillEffect.formulaEffect.GetDescString();
				return;
			}
		}
	}

	#endregion
}
