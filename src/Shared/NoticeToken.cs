/// <summary>
/// One notice page queued at login; SceneState_SelectChar shows them one at a time, and each
/// panel asks for the next when it closes.
/// </summary>
public abstract class NoticeTokenBase
{
	public string PageURL;
	public string LinkURL;

	public abstract void Show();
}

/// <summary>
/// An event page, which the player may hide for the day; Index tells which one.
/// </summary>
public class NoticeTokenEvent : NoticeTokenBase
{
	public int Index;

	public override void Show()
	{
		UIPanel_EventAndNotice panel = PanelRoot.Show<UIPanel_EventAndNotice>();
		panel.Index = Index;
		panel.PageURL = PageURL;
		panel.LinkURL = LinkURL;
	}
}

/// <summary>
/// A system notice page.
/// </summary>
public class NoticeTokenSystem : NoticeTokenBase
{
	public override void Show()
	{
		UIPanel_SystemNotice panel = PanelRoot.Show<UIPanel_SystemNotice>();
		panel.PageURL = PageURL;
		panel.LinkURL = LinkURL;
	}
}
