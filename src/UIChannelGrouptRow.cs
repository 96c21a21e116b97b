/*
 * A list row that stands for a block of 100 channels: it shows the block's range and, when
 * clicked, asks the channel selection panel to list that block.
 */
using UnityEngine;

public class UIChannelGrouptRow : cUIScrollListBase
{
    public UILabel Content;

	public int StartChannelNo = 1;

	public override void OnDestroy()
    {
	    base.OnDestroy();

        Content = null;
    }

    public void	UpdateInfo()
    {
		if (StartChannelNo == 1)
		{
			this.Content.text = string.Format( "{0} - {1}", StartChannelNo,"100") ;
		}
		else
		{
        	// StartChannelNo acts as a block number here: 3 gives "201 - 300".
        	this.Content.text = string.Format( "{0} - {1}", (StartChannelNo-1)*100+1 ,StartChannelNo*100) ;            
		}
    }

	public void	 OnButton_Click_SelectGroup()
	{
		Debug.Log("OnButton_Click_SelectGroup") ;
		PanelRoot.Get<UIPanel_SelectChannel>().SetChannel(StartChannelNo) ;
	}
}
