using Xunit;

public class UiTests
{
    [Fact]
    public void CouponScreenOpensThroughPanelRootAndAsksForACodeBeforeConfirming()
    {
        UIPanel_Coupon coupon = PanelRoot.Show<UIPanel_Coupon>();
        Assert.Same(coupon, PanelRoot.Get<UIPanel_Coupon>());

        // Confirm with no code typed opens the message box and keeps the coupon screen open.
        coupon.input_Coupon.text = string.Empty;
        coupon.SendMessage("OnClick_Confirm");
        Assert.True(PanelRoot.Contains<UIPanel_Message_Confirm>());
        Assert.True(PanelRoot.Contains<UIPanel_Coupon>());

        coupon.SendMessage("OnClick_Exit");
        Assert.False(PanelRoot.Contains<UIPanel_Coupon>());
        PanelRoot.Hide<UIPanel_Message_Confirm>();
    }
}
