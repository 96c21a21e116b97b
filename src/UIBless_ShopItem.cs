/*
 * Drives one Bless shop entry. The owner assigns packageItemInfo (and remainTime), then calls
 * UpdateInfo, which picks the texture and decides whether the entry is sold out. When it is,
 * UpdateInfo disables the UIButton and shows either the remaining days or a sold-out sprite. A
 * click is ignored while sold out, during the touch lock or when there is no package. Guests must
 * confirm first, and the purchase is then handed to the UIPanel_BlessShop panel.
 */
using UnityEngine;
using System;

public class UIBless_ShopItem : MonoBehaviour 
{
	public PackageItemInfo packageItemInfo { get; set; }

	public UITextureFromAssetBundle shopTexture;
	public GameObject sprite_soldOut;
	public UILabel Lable_RemainDate;

    /// <summary>
    /// Seconds left for this entry; it is read only when BlessShopBuyExam is on.
    /// </summary>
    public long remainTime = 0;

    /// <summary>
    /// After Awake only UpdateInfo changes this, so it stays false until the first UpdateInfo call.
    /// </summary>
    private bool isSoldOut;
    public bool IsSoldOut { get { return isSoldOut;} }
    // Use this for initialization
	private void Awake ()
    {
        isSoldOut = false;
	}

    private void OnDestroy()
    {
        packageItemInfo = null;
        shopTexture = null;
        sprite_soldOut = null;
        Lable_RemainDate = null;

    }

	public void UpdateInfo()
    {
        if(packageItemInfo == null)
            return;

		shopTexture.assetBundleName = "Premium";
		// The sprite name joins the shop type and the product id with an underscore.
		shopTexture.spriteName = packageItemInfo.shop_type + "_" + packageItemInfo.product_id;
        // With BlessShopBuyExam on, the entry's own remainTime decides; otherwise a player-wide
        // timer chosen by shop type decides.
        if(Player_Info.instance.BlessShopBuyExam)
        {
            // In this branch sprite_soldOut is left as it is; only the date label and the button
            // change.
            if(remainTime > 0)
            {
                isSoldOut = true;
                Lable_RemainDate.gameObject.SetActive(true);
                GetComponent<UIButton>().isEnabled = false;

                if(remainTime > 0)
                {
                    TimeSpan t = TimeSpan.FromSeconds(remainTime);
                    // The shown day count is whole days plus one: 3600 s gives 1, 90000 s (1 day 1
                    // h) gives 2, and exactly 86400 s also gives 2.
                    Lable_RemainDate.text = string.Format(LocaleString.Find("Shop.Bless.RemainDate"), t.Days + 1);
                }
                else
                {
                    Lable_RemainDate.text = string.Format(LocaleString.Find("Shop.Bless.RemainDate"), 1);
                }

            }
            else
            {
                isSoldOut = false;
                Lable_RemainDate.gameObject.SetActive(false);
                GetComponent<UIButton>().isEnabled = true;
            }
            // The texture is only turned on here, never off, so an empty product_id keeps whatever
            // state it had before.
            if (!string.IsNullOrEmpty(packageItemInfo.product_id))
            {
                shopTexture.enabled = true;
            }
        }
        else
        {
            // Bless2 entries show the sold-out sprite and no date, using the Bless2 timer; other
            // types use the general timer and show the remaining days.
            if(packageItemInfo.shop_type.Equals("Bless2"))
            {
                if ( Player_Info.instance.UserBless2ShopRemianTime > 0)
                {
                    isSoldOut = true;
                    sprite_soldOut.SetActive(true);
                    Lable_RemainDate.gameObject.SetActive(false);
                    GetComponent<UIButton>().isEnabled = false;
                }
                else
                {
                    isSoldOut = false;
                    sprite_soldOut.SetActive(false);
                    Lable_RemainDate.gameObject.SetActive(false);
                    GetComponent<UIButton>().isEnabled = true;
                }
            }
            else
            {
                if (Player_Info.instance.UserBlessShopRemianTime > 0)
                {
                    isSoldOut = true;
                    Lable_RemainDate.gameObject.SetActive(true);
                    GetComponent<UIButton>().isEnabled = false;

                    if (Player_Info.instance.UserBlessShopRemianTime > 0)
                    {
                        TimeSpan t = TimeSpan.FromSeconds(Player_Info.instance.UserBlessShopRemianTime);
                        Lable_RemainDate.text = string.Format(LocaleString.Find("Shop.Bless.RemainDate"), t.Days+1);
                    }
                    else
                    {
                        Lable_RemainDate.text = string.Format(LocaleString.Find("Shop.Bless.RemainDate"), 1);
                    }

                }
                else
                {
                    isSoldOut = false;
                    Lable_RemainDate.gameObject.SetActive(false);
                    GetComponent<UIButton>().isEnabled = true;
                }
            }
            if (!string.IsNullOrEmpty(packageItemInfo.product_id))
            {
                shopTexture.enabled = true;
            }
        }

		
	}

    private void OnClick_BuyBless()
    {
        if (packageItemInfo == null)
        {
            return;
        }
        if (isSoldOut)
        {
            return;
        }

        // Repeated taps within 0.4 s are dropped.
        if (!UITouchBlocker.TryLock(0.4f))
            return;

        if (GameOption.isGuestLogin == true)
        {
            // OnBuyBless runs only from the yes button; the no button has a null callback and does
            // nothing.
            PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Shop.GuestLogin.Wanning"), OnBuyBless, null, LocaleString.Find("Level.Window.Yes"), LocaleString.Find("Level.Window.No"));
            return;
        }

        OnBuyBless();
    }

    private void OnBuyBless()
    {
        PanelRoot.Get<UIPanel_BlessShop>().BuyBless(packageItemInfo);
    }
}
