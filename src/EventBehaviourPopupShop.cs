/*
 * A script step read from XML attributes that carries a shop key; its Begin only logs that key and
 * never calls NextStep itself.
 */
using System.Xml;
using GameKernel;
using UnityEngine;


class EventBehaviourPopupShop : IEventBehaviour
{
	public string ShopKey = string.Empty;
	
	public string BehaviourName
	{
		get
		{
			return "PopupShop";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		EventBehaviourPopupShop shop = XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourPopupShop>(node);
        return shop;
	}

	public void Begin()
	{
		Debug.Log("--- begin popup shop " + this.ShopKey);
	}
}
