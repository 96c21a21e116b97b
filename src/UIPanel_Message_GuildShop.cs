/*
 * Asks the player to confirm a guild shop purchase. SettingDatas stores the item, callback and
 * role, then fills the prompt. A master sees the guild point cost and, depending on the arrange
 * type, a duration or a count; a member sees the loyalty point price. Yes runs the callback and
 * hides the panel, No only hides it, and both drop taps while the 0.4 s touch lock is held.
 */
using UnityEngine;
using System;

[UIPanelPrefab("Prefabs/UI/MessageBox/Panel_Message_GuildShop", "Anchor_Center")]
public class UIPanel_Message_GuildShop : MonoBehaviour
{
	[SerializeField] private UILabel m_label_msg;

	[SerializeField] private GameObject m_guild_point;
	[SerializeField] private UILabel m_label_guild_point;
	[SerializeField] private UILabel m_label_count;
	
	[SerializeField] private GameObject m_loyalty_point;
	[SerializeField] private UILabel m_label_loyalty_point;

	private bool m_is_master;
	private GuildShopItem m_guild_shop_item;
	private Action m_callback;

	private void Awake()
	{
		PanelRoot.Register<UIPanel_Message_GuildShop>(this);
		UndoRoot.StackPanel<UIPanel_Message_GuildShop>(this);
	}

	private void OnDestroy()
	{
		m_guild_point = null;
		m_label_guild_point = null;
		m_label_count = null;

		m_loyalty_point = null;
		m_label_loyalty_point = null;

		m_guild_shop_item = null;
		m_callback = null;
	}
	//=-------------------------------------------------------------------------
	public void SettingDatas(bool is_master, GuildShopItem shop_item, Action yes_callback)
	{
		m_is_master = is_master;
		m_guild_shop_item = shop_item;
		m_callback = yes_callback;

		// Both cost blocks and the count text are reset first, so only the branch below turns one
		// back on.
		m_guild_point.SetActive( false );
		m_loyalty_point.SetActive( false );
		m_label_count.text = string.Empty;

		if( m_is_master )
		{
			// Masters see the item's NameKey text, while members see its TitleKey text.
			m_label_msg.text = string.Format( LocaleString.Find("Lobby.Guild.Shop.SureMasterBuy"), LocaleString.Find(m_guild_shop_item.NameKey) );
			m_guild_point.SetActive( true );
			// {0:#,0} prints whole numbers with group separators, e.g. 12500 as 12,500 under an
			// en-US culture.
			m_label_guild_point.text = string.Format( "{0:#,0}", m_guild_shop_item.ArrangeGuildPoint.Value );
			// Only types "T" and "C" set the count text; any other type leaves it empty.
			switch( m_guild_shop_item.ArrangeType)
			{
				case "T":
					{
						// ArrangePeriod is read as seconds, and the int cast truncates TotalHours,
						// so 7200 shows 2 and 5400 shows 1.
						TimeSpan ts = new TimeSpan( 0, 0, (int)m_guild_shop_item.ArrangePeriod );
						m_label_count.text = string.Format( LocaleString.Find("Lobby.Guild.Shop.BuyingTime"), (int)ts.TotalHours );
					}
					break;
				case "C":
					m_label_count.text = string.Format( LocaleString.Find("Lobby.Guild.Shop.BuyingCount"), m_guild_shop_item.ArrangeCount );
					break;
			}
		}
		else
		{
			m_label_msg.text = string.Format( LocaleString.Find("Lobby.Guild.Shop.SureMemberBuy"), LocaleString.Find(m_guild_shop_item.TitleKey) );
			m_loyalty_point.SetActive( true );
			m_label_loyalty_point.text = string.Format( "{0:#,0}", m_guild_shop_item.Price.Value );
		}
	}

	private void _OnClick_Yes()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		if( null != m_callback )
		{
			m_callback();
		}

		PanelRoot.Hide(this);
	}

	private void _OnClick_No()
	{
		if (!UITouchBlocker.TryLock(0.4f))
		{
			return;
		}

		PanelRoot.Hide(this);
	}
}
