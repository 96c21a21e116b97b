/*
 * Renders one chat message as a row in a scrolling chat list. UpdateInfo reads msgString.type and
 * turns on one of three child layouts (plain, item or room), or hides them all. It parses the JSON
 * body with LitJson and fills the labels with NGUI colour-tagged, localized text. It then sizes
 * the name label's BoxCollider to the measured text width and calls AlignPlainLabel or
 * AlignItemLabel to place the content text after the name. The click handlers parse the same body
 * again, and OnClick_UserName stores SelectedUserNo for the OnVisit and RequestFriend callbacks it
 * passes to the visit popup.
 */
using UnityEngine;
using System;
using LitJson;

public class UIChattingNewRow : cUIScrollListBase
{
	/// <summary>
	/// Local x the vote icon is moved to in the plain layout when the icon is shown; otherTex_zero
	/// plays the same role for the room layout.
	/// </summary>
	private const float plainText_x = -441;
	private const float otherTex_zero = -499;
	
	/// <summary>
	/// Message this row shows; it must be assigned before UpdateInfo or a click handler runs, and
	/// null makes UpdateInfo hide all three layouts.
	/// </summary>
	public ChattingManager.chat_msg msgString;
	
	/// <summary>
	/// Roots of the three alternative layouts; each UpdateInfo branch that renders something sets
	/// all three active flags so only the one it fills stays visible.
	/// </summary>
	public GameObject PlainText;
	public GameObject ItemText;
	public GameObject RoomText;
	
	public UILabel Label_ItemUserName;
	public UILabel Label_Itemcontents;
	public UILabel Label_Item;
	
	[SerializeField]
	private GameObject ObjContents;	
	[SerializeField]
	private GameObject ButtonItem;
    [SerializeField]
    private UILabel Label_PlainUserName;
	[SerializeField]
	private UILabel Label_Plaincontents;
	[SerializeField]
	private UILabel Label_RoomContents;
	[SerializeField]
	private UIVoteRankingIcon Plain_Vote_Reward_Icon;
	[SerializeField]
	private UIVoteRankingIcon Item_Vote_Reward_Icon;
	[SerializeField]
	private UIVoteRankingIcon Room_Vote_Reward_Icon;
	
	/// <summary>
	/// Both are reset to zero at the start of their click handler and set only after the body
	/// parses, so a click that fails its checks leaves zero behind and OnVisit then does nothing.
	/// </summary>
	private int SelectedHeroIndex;
	private long SelectedUserNo;
	
	/// <summary>
	/// Clears the serialized and public references after base cleanup so this row no longer holds
	/// the labels, layout objects or message.
	/// </summary>
	public override void OnDestroy()
	{
		base.OnDestroy();
		
		msgString	= null;
		
		PlainText = null;
		ItemText = null;
		RoomText = null;
		
		Label_ItemUserName = null;
		Label_Itemcontents = null;
		Label_Item = null;
		
		ObjContents = null;
		
		ButtonItem = null;
		
		Label_PlainUserName = null;
		Label_Plaincontents = null;
		Label_RoomContents = null;
		
		Plain_Vote_Reward_Icon	= null;
		Item_Vote_Reward_Icon	= null;
		Room_Vote_Reward_Icon	= null;
	}
	
	/// <summary>
	/// Rebuilds the row's visible content from msgString and can be called again after msgString
	/// changes.
	/// </summary>
	public void UpdateInfo()
	{
		if (msgString == null) 
		{
			PlainText.SetActive(false);
			ItemText.SetActive(false);
			RoomText.SetActive(false);
			return;
		}
		
		// Type strings are matched exactly and are case-sensitive; any type not listed goes to
		// default and hides everything, while "ClanAction" leaves the layout from the previous
		// call as it was.
		switch (msgString.type)
		{
		case "PlainText":
			{
				PlainText.SetActive(true);
				ItemText.SetActive(false);
				RoomText.SetActive(false);
				// If the body deserializes to null the method returns with the plain layout active
				// but its labels still holding whatever text they had before.
				ChattingManager.chat_msg.plain_text_body body = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(msgString.body);
				if(body == null)
					return;
				// When SetHeroVoteRanking returns true, the icon is moved to plainText_x and six
				// spaces are inserted before the name so the name text leaves room for the icon.
				if(Plain_Vote_Reward_Icon.SetHeroVoteRanking(body.u_no))
				{
					Plain_Vote_Reward_Icon.transform.localPosition = new Vector3(plainText_x, Plain_Vote_Reward_Icon.transform.localPosition.y, Plain_Vote_Reward_Icon.transform.localPosition.z);
					Label_PlainUserName.text = string.Format("[{0}][ff8c00]      {1}[-] : ", LocaleString.Find("Lobby.Chatting.Message.Public"), body.u_name);
				}
				else
					Label_PlainUserName.text = string.Format("[{0}][ff8c00]{1}[-] : ", LocaleString.Find("Lobby.Chatting.Message.Public"), body.u_name);
				
				string text = string.Copy(body.text);
				// Only non-empty text is filtered and written, with '*' passed as the replacement
				// character; otherwise the content label keeps its earlier text.
				if (!string.IsNullOrEmpty(text))
				{
					string filteredText = SlangFilter.instance.ReplaceFiltered( text, '*' );
					Label_Plaincontents.text = filteredText;
				}
				
				// The collider width is set to the label's relativeSize.x and its centre to half
				// of that, so the clickable area starts at the label's left edge; for example, a
				// width of 12 gives size.x 12 and center.x 6.
				Vector2 scale = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;	
				Vector3 size = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
				
				size.x = scale.x;
				this.Label_PlainUserName.GetComponent<BoxCollider>().size = size;
				
				Vector3 center = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
				center.x = scale.x / 2f;
				this.Label_PlainUserName.GetComponent<BoxCollider>().center = center;

				AlignPlainLabel();
			}
			break;
		// The body here is raw text rather than JSON, and the sender name is split off at the
		// first " : " found in the filtered text.
		case "NetPlay":
			{
				PlainText.SetActive(true);
				ItemText.SetActive(false);
				RoomText.SetActive(false);
				// The name is cleared first so an earlier sender name does not remain when the
				// text has no separator.
				Label_PlainUserName.text = string.Empty;
				string text = string.Copy(msgString.body);
				if (!string.IsNullOrEmpty(text))
				{
					string filteredText = SlangFilter.instance.ReplaceFiltered( text, '*' );
					string finder = " : ";
					if(filteredText.Contains(finder))
					{
						int index = filteredText.IndexOf(finder);
						string nick = filteredText.Substring(0, index);
						// index + 3 skips the three-character separator, so "Alice : hi" gives
						// nick "Alice" and content "hi".
						string content = filteredText.Substring(index + 3);

                        Label_PlainUserName.text = string.Format("[A566FF][{0}][ff8c00]{1}[-][-] : ",LocaleString.Find("NetPlay.BossRaid.Title"), nick);
						Label_Plaincontents.text = content;
					}
					else
						Label_Plaincontents.text = text;
				}
				
				Vector2 scale = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;	
				Vector3 size = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
				
				size.x = scale.x;
				this.Label_PlainUserName.GetComponent<BoxCollider>().size = size;
				
				Vector3 center = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
				center.x = scale.x / 2f;
				this.Label_PlainUserName.GetComponent<BoxCollider>().center = center;
				
				AlignPlainLabel();
			}
			break;
		// Same flow as PlainText, but the guild tag is shown in green and the padding for the vote
		// icon sits between the tag and the name.
		case "ClanText":
			{
				
				PlainText.SetActive(true);
				ItemText.SetActive(false);
				RoomText.SetActive(false);
				ChattingManager.chat_msg.plain_text_body body = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(msgString.body);
				if(body == null)
					return;
				if(Plain_Vote_Reward_Icon.SetHeroVoteRanking(body.u_no))
				{
					Plain_Vote_Reward_Icon.transform.localPosition = new Vector3(plainText_x, Plain_Vote_Reward_Icon.transform.localPosition.y, Plain_Vote_Reward_Icon.transform.localPosition.z);
					Label_PlainUserName.text = string.Format("[00ff00][{0}][-]      [ff8c00]{1}[-] : ", LocaleString.Find("Lobby.Chatting.Message.Guild"), body.u_name);
				}
				else
					Label_PlainUserName.text = string.Format("[00ff00][{0}][-][ff8c00]{1}[-] : ", LocaleString.Find("Lobby.Chatting.Message.Guild"), body.u_name);
				
				string text = string.Copy(body.text);
				if (!string.IsNullOrEmpty(text))
				{				
					string filteredText = SlangFilter.instance.ReplaceFiltered( text, '*' );
					Label_Plaincontents.text = filteredText;
				}
				
				Vector2 scale = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;	
				Vector3 size = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
				
				size.x = scale.x;
				this.Label_PlainUserName.GetComponent<BoxCollider>().size = size;
				
				Vector3 center = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
				center.x = scale.x / 2f;
				this.Label_PlainUserName.GetComponent<BoxCollider>().center = center;

				AlignPlainLabel();
			}
			break;
		case "ClanKicked":
			{
				// Fixed system lines such as this one only set the room label text; they do not
				// resize any collider or align any label.
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				Label_RoomContents.text = string.Format("[ff6347]{0}", LocaleString.Find("Lobby.Chatting.Message.ClanKicked"));
			}
			break;
		case "KickUser":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				// The kicked user's number and name come from t_no and t_name, and the localized
				// suffix is appended directly after the name.
				ChattingManager.chat_msg.kick_user_body body = JsonMapper.ToObject<ChattingManager.chat_msg.kick_user_body>(msgString.body);
				if(body == null)
					return;
				if(Room_Vote_Reward_Icon.SetHeroVoteRanking(body.t_no))
				{
					Room_Vote_Reward_Icon.transform.localPosition = new Vector3(otherTex_zero, Room_Vote_Reward_Icon.transform.localPosition.y, Room_Vote_Reward_Icon.transform.localPosition.z);
					Label_RoomContents.text = "     " + body.t_name + LocaleString.Find("Lobby.Chatting.Message.KickUser");
				}
				else
					Label_RoomContents.text = body.t_name + LocaleString.Find("Lobby.Chatting.Message.KickUser");
				
				// The resize and alignment act on the plain name label even though the room layout
				// is the one shown, so they do not affect the visible room text.
				Vector2 scale = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;	
				Vector3 size = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
				
				size.x = scale.x;
				this.Label_PlainUserName.GetComponent<BoxCollider>().size = size;
				
				Vector3 center = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
				center.x = scale.x / 2f;
				this.Label_PlainUserName.GetComponent<BoxCollider>().center = center;

				AlignPlainLabel();
			}
			break;
		case "ClanQuited":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				Label_RoomContents.text = string.Format("[ff6347]{0}", LocaleString.Find("Lobby.Chatting.Message.ClanQuited"));
			}
			break;
		case "QuitClan":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				// The localized QuitClan string is used as a format pattern, with the user name
				// filling its {0} slot.
				ChattingManager.chat_msg.plain_text_body body = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(msgString.body);
				if(body == null)
					return;
				if(Room_Vote_Reward_Icon.SetHeroVoteRanking(body.u_no))
				{
					Room_Vote_Reward_Icon.transform.localPosition = new Vector3(otherTex_zero, Room_Vote_Reward_Icon.transform.localPosition.y, Room_Vote_Reward_Icon.transform.localPosition.z);
					Label_RoomContents.text = "     " + string.Format(LocaleString.Find("Lobby.Chatting.Message.QuitClan"), body.u_name);
				}
				else
					Label_RoomContents.text = string.Format(LocaleString.Find("Lobby.Chatting.Message.QuitClan"), body.u_name);
				
				Vector2 scale = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;	
				Vector3 size = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
				
				size.x = scale.x;
				this.Label_PlainUserName.GetComponent<BoxCollider>().size = size;
				
				Vector3 center = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
				center.x = scale.x / 2f;
				this.Label_PlainUserName.GetComponent<BoxCollider>().center = center;

				AlignPlainLabel();
			}
			break;
		case "ClanDestroy":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				Label_RoomContents.text = string.Format("[ff6347]{0}", LocaleString.Find("Lobby.Chatting.Message.ClanDestroy"));
			}
			break;
		case "HeroGacha":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(true);
				RoomText.SetActive(false);
				// The hero record is looked up by body.index; if there is no record, the item
				// labels keep their earlier text, but the collider resize and alignment still run.
				ChattingManager.chat_msg.hero_get_body body = JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(msgString.body);
				if(body == null)
					return;
				Record_Hero_Info hero = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", body.index) as Record_Hero_Info;
				if (hero != null)
				{
					// The icon is not moved here; the five spaces after the colour tag only make
					// room for it within the name text.
					if(Item_Vote_Reward_Icon.SetHeroVoteRanking(body.u_no))
					{
						Label_ItemUserName.text = "[ff8c00]     " + body.u_name + "[-]" + LocaleString.Find("Lobby.Chatting.Message.Msg1");
					}
					else
						Label_ItemUserName.text = "[ff8c00]" + body.u_name + "[-]" + LocaleString.Find("Lobby.Chatting.Message.Msg1");
					
					Label_Item.text = "[FDD807]" + hero.HeroDescInfo.Class + LocaleString.Find("Lobby.Chatting.Message.Msg2") + hero.Name + "[-]";
					// Source codes map to messages, and "SO" and "FC" both use Msg3; any other
					// code leaves Label_Itemcontents unchanged.
					if(body.rs == "SO")
						Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg3");
					else if(body.rs == "FC")
						Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg3");
					else if(body.rs == "EN")
						Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg4");
					else if(body.rs == "EV")
						Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg5");
					else if(body.rs == "EC")
						Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg6");
				}
				
				// This branch sizes the item name's collider, not the plain one, because the item
				// layout places its content after ButtonItem.
				Vector2 scale = this.Label_ItemUserName.GetComponent<UILabel>().relativeSize;	
				Vector3 size = this.Label_ItemUserName.GetComponent<BoxCollider>().size;
				
				size.x = scale.x;
				this.Label_ItemUserName.GetComponent<BoxCollider>().size = size;
				
				Vector3 center = this.Label_ItemUserName.GetComponent<BoxCollider>().center;
				center.x = scale.x / 2f;
				this.Label_ItemUserName.GetComponent<BoxCollider>().center = center;			
				
				AlignItemLabel();
			}
			break;
		case "PrivateText":
			{
				// Private messages are not shown in this row; all three layouts are hidden.
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(false);
			}
			break;
		case "Enter":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				// The channel number from group_no is placed before the join text, separated by a
				// space.
				Label_RoomContents.text = string.Format("[ff6347]{0} {1}", msgString.group_no, LocaleString.Find("Lobby.Chatting.Message.JoinChannel"));
			}
			break;
		case "EnterClan":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				Label_RoomContents.text = string.Format("[ff6347]{0}", LocaleString.Find("Lobby.Chatting.Message.JoinClan"));
			}
			break;
		case "ClanEnter":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				ChattingManager.chat_msg.plain_text_body body = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(msgString.body);
				if(body == null)
					return;
				if(Room_Vote_Reward_Icon.SetHeroVoteRanking(body.u_no))
				{
					Room_Vote_Reward_Icon.transform.localPosition = new Vector3(otherTex_zero, Room_Vote_Reward_Icon.transform.localPosition.y, Room_Vote_Reward_Icon.transform.localPosition.z);
					Label_RoomContents.text = "     " + string.Format(LocaleString.Find("Lobby.Chatting.Message.ClanEnter"), body.u_name);
				}
				else
					Label_RoomContents.text = string.Format(LocaleString.Find("Lobby.Chatting.Message.ClanEnter"), body.u_name);
				
				Vector2 scale = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;	
				Vector3 size = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
				
				size.x = scale.x;
				this.Label_PlainUserName.GetComponent<BoxCollider>().size = size;
				
				Vector3 center = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
				center.x = scale.x / 2f;
				this.Label_PlainUserName.GetComponent<BoxCollider>().center = center;

				AlignPlainLabel();
			}
			break;
		case "ClanLeave":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				ChattingManager.chat_msg.plain_text_body body = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(msgString.body);
				if(body == null)
					return;
				if(Room_Vote_Reward_Icon.SetHeroVoteRanking(body.u_no))
				{
					Room_Vote_Reward_Icon.transform.localPosition = new Vector3(otherTex_zero, Room_Vote_Reward_Icon.transform.localPosition.y, Room_Vote_Reward_Icon.transform.localPosition.z);
					Label_RoomContents.text = "     " + string.Format("[ff6347]{0}{1}", body.u_name, LocaleString.Find("Lobby.Chatting.Message.ClanLeave"));
				}
				else
					Label_RoomContents.text = string.Format("[ff6347]{0}{1}", body.u_name, LocaleString.Find("Lobby.Chatting.Message.ClanLeave"));
				
				Vector2 scale = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;	
				Vector3 size = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
				
				size.x = scale.x;
				this.Label_PlainUserName.GetComponent<BoxCollider>().size = size;
				
				Vector3 center = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
				center.x = scale.x / 2f;
				this.Label_PlainUserName.GetComponent<BoxCollider>().center = center;

				AlignPlainLabel();
			}
			break;
		// No layout or label is touched, so whatever the row showed before stays on screen.
		case "ClanAction":
			break;
		case "RankerEnter":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				// Only rank_type "AR" (arena) and "WR" (wave) fill the label; any other type
				// leaves the room label unchanged.
				ChattingManager.chat_msg.ranker_enter_body body = JsonMapper.ToObject<ChattingManager.chat_msg.ranker_enter_body>(msgString.body);
				if(body == null)
					return;
				
				string name = body.u_name;
				float x = 0;
				
				if(body.rank_type.Equals("AR"))
				{
					if(Room_Vote_Reward_Icon.SetHeroVoteRanking(body.u_no))
					{
						// The icon's x depends on how many digits the rank has. For example, arena
						// rank 42 falls in the 10 to 99 band and gives -333. A rank of 0 or less,
						// or 100 and above, uses the last value.
						if(0 < body.rank && 10 > body.rank)
							x = -345;
						else if(10 <= body.rank && 100 > body.rank)
							x = -333;
						else
							x = -320;
						Room_Vote_Reward_Icon.transform.localPosition = new Vector3(x, Room_Vote_Reward_Icon.transform.localPosition.y, Room_Vote_Reward_Icon.transform.localPosition.z);
						name = "     " + body.u_name;
					}
					// The localized pattern takes the rank as {0} and the possibly padded name as
					// {1}.
					Label_RoomContents.text = string.Format(LocaleString.Find("Lobby.Chatting.Message.RankerEnterArena"), body.rank, name);
				}
				if(body.rank_type.Equals("WR"))
				{
					if(Room_Vote_Reward_Icon.SetHeroVoteRanking(body.u_no))
					{
						if(0 < body.rank && 10 > body.rank)
							x = -325;
						else if(10 <= body.rank && 100 > body.rank)
							x = -312;
						else
							x = -298.5f;
						Room_Vote_Reward_Icon.transform.localPosition = new Vector3(x, Room_Vote_Reward_Icon.transform.localPosition.y, Room_Vote_Reward_Icon.transform.localPosition.z);
						name = "     " + body.u_name;
					}
					Label_RoomContents.text = string.Format(LocaleString.Find("Lobby.Chatting.Message.RankerEnterWave"), body.rank, name);
				}
			}
			break;
		case "DungeonOpen":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				Label_RoomContents.text = string.Format("[ffce00]{0}",LocaleString.Find("Lobby.Chatting.Message.HeroDungeonOpen"));
			}
			break;
		case "ArenaRank":
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(true);
				// Unlike the other parsed branches, this one has no null check, and the label is
				// filled at once with the name and rank.
				ChattingManager.chat_msg.arena_rank body = JsonMapper.ToObject<ChattingManager.chat_msg.arena_rank>(msgString.body);
				Label_RoomContents.text = string.Format(LocaleString.Find("Lobby.Arena.TopSteal"), body.u_name, body.u_rank);
			}
			break;
		default:
			{
				PlainText.SetActive(false);
				ItemText.SetActive(false);
				RoomText.SetActive(false);
			}
			break;
		}
	}
	
	/// <summary>
	/// Moves ObjContents to the name label's position, places ButtonItem at the end of the name,
	/// and places the content text after the button. The name width is relativeSize.x times the
	/// font size; for example, 8.5 × 20 = 170 puts ButtonItem at x 170. With a button collider 60
	/// wide, the content starts at x 230, taking its y and z from ButtonItem because pos was
	/// reassigned from ButtonItem's position.
	/// </summary>
	private void AlignItemLabel()
	{
		Vector3 pos = this.Label_ItemUserName.transform.localPosition;
		
		this.ObjContents.transform.localPosition = this.Label_ItemUserName.transform.localPosition;
		
		Vector2 relativeSize = this.Label_ItemUserName.GetComponent<UILabel>().relativeSize;
		int fontsize        = this.Label_ItemUserName.GetComponent<UILabel>().font.size;
		
		float lengthOfName  = (float)relativeSize.x * fontsize;
		
		pos = ButtonItem.transform.localPosition;
		pos.x = lengthOfName;
		
		ButtonItem.transform.localPosition = pos;
		
		Vector3 X = this.Label_Itemcontents.transform.localPosition;
		pos.x = X.x;
		pos.x = lengthOfName + ButtonItem.GetComponent<BoxCollider>().size.x;
		
		Label_Itemcontents.transform.localPosition = pos;	
	}
	
	/// <summary>
	/// Places the content label directly after the name, keeping the name's y and z. For example, a
	/// name at x -400 with relativeSize.x 6 and font size 24 is 144 wide, so the content starts at
	/// x -256.
	/// </summary>
	private void AlignPlainLabel()
	{
		Vector3 pos = Label_PlainUserName.transform.localPosition;
		
        Vector2 relativeSize = Label_PlainUserName.GetComponent<UILabel>().relativeSize;
        int fontsize = Label_PlainUserName.GetComponent<UILabel>().font.size;
		
		float lengthOfName = (float)relativeSize.x * fontsize;
		
		pos.x = Label_PlainUserName.transform.localPosition.x + lengthOfName;
		
		Label_Plaincontents.transform.localPosition = pos;
	}
	
	/// <summary>
	/// Hero lookups are only allowed in the "Character_select" scene; in any other scene a notice
	/// is shown and nothing else happens.
	/// </summary>
	private void OnClick_Item()
	{
		SelectedHeroIndex = 0;
		
		if(Application.loadedLevelName != "Character_select")
		{
			UIPanel_Message_Notice panel = PanelRoot.Show<UIPanel_Message_Notice>();
			panel.ShowMessage( LocaleString.Find("Lobby.Chatting.Message.VisitNotLobby"), null, true );
			return;
		}
		
		ChattingManager.chat_msg.hero_get_body body = JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(msgString.body);
		if(body == null)
			return;
		
		SelectedHeroIndex = body.index;
		// Builds a level-1 hero from the stored index with the other values set to zero, only so
		// the simple info popup can display it; a null result shows no popup.
		HeroInfo newHero = Player_Info.instance.CreateHero_ByIndex( SelectedHeroIndex, 1,0,0,0, 0, 0 );
		
		if (newHero == null) 
		{
			return;
		}
		
		UIPanel_HeroInfo_Simple_Popup popup = PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>();
		popup.heroInfo = newHero;
		
	}
	
	/// <summary>
	/// Parses the body as hero_get_body whatever the message type, reading only u_no and u_name
	/// from it.
	/// </summary>
	private void OnClick_UserName()
	{
		SelectedUserNo = 0;
		
		if(Application.loadedLevelName != "Character_select")
		{
			UIPanel_Message_Notice panel = PanelRoot.Show<UIPanel_Message_Notice>();
			panel.ShowMessage( LocaleString.Find("Lobby.Chatting.Message.VisitNotLobby"), null, true );
			return;
		}
		
		ChattingManager.chat_msg.hero_get_body body = JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(msgString.body);
		if(body == null)
			return;
		
		SelectedUserNo = body.u_no;
		
		// Clicking one's own name shows a notice instead of offering a visit or friend request.
		if(Player_Info.instance.User_no == body.u_no)
		{
			UIPanel_Message_Notice panel = PanelRoot.Show<UIPanel_Message_Notice>();
			panel.ShowMessage( LocaleString.Find("Lobby.Chatting.Message.VisitCheck"), null, true );
			return;
		}
		
		string message = string.Format(LocaleString.Find("Lobby.Chatting.Message.Visit"), body.u_name) ; 
		
		UIPanel_Message_VisitRequest visitPanel = PanelRoot.Show<UIPanel_Message_VisitRequest>();
		// OnVisit and RequestFriend are handed over as the popup's two button callbacks, with
		// their localized button captions, and both later read SelectedUserNo.
		visitPanel.ShowMessage( message, OnVisit, RequestFriend , body.u_no, LocaleString.Find("Lobby.Community.Friend.Visit1"), LocaleString.Find("Lobby.FriendRequest") );
	}
	
	private void OnVisit()
	{
		// A zero user number means no valid selection was made, so the visit is skipped.
		if(SelectedUserNo == 0)
			return;
		
		VisitFriendManager.instance.OnVisit(SelectedUserNo, false);
	}
	
	private void RequestFriend()
	{
		// If the check fails, a notice with the localized limit message is shown and no request is
		// sent.
		if( !CommunityManager.instance.CheckSendFriendRequest() )
		{
			UIPanel_Message_Confirm panel = PanelRoot.Show<UIPanel_Message_Confirm>();
			panel.ShowMessage(  LocaleString.Find("Lobby.Community.MaxRecommand"), null );
			
			return;
		}
		
		// The coroutine runs on this row's MonoBehaviour, so it stops if the row's GameObject is
		// destroyed or deactivated before the coroutine finishes.
		StartCoroutine(CommunityManager.instance.Coroutine_UpdateAddFriendRequest(SelectedUserNo));
	}
}
