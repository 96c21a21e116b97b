/*
 * On Awake, fills a UILabel on the same object with the locale string for the serialized key, if
 * that label exists.
 */
using UnityEngine;

public class UILocaleStringLabel : MonoBehaviour
{
	[SerializeField]
	private string localeStringKey = string.Empty;

	public string LocaleStringKey 
	{
		get { return this.localeStringKey; }
	}

	private void Awake()
	{
		var uilabel = this.GetComponent<UILabel>();
		if(uilabel != null)
		{
			uilabel.text = LocaleString.Find(this.localeStringKey);
		}
	}
}
