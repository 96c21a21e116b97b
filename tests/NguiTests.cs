/*
 * Drives a yes/no window through a real NGUI click and the engine loop, and checks that it waits,
 * records yes and then hides.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the Engine collection run one at a time, because they share EngineLoop.
/// </summary>
[Collection("Engine")]
public class NguiTests
{
    [Fact]
    public void ClickingYesThroughNguiEndsTheWindowsWaitAndHidesIt()
    {
        EngineLoop.Reset();
        GameObject windowObject = new GameObject("Window_YesNo");
        UIWindow_YesNo window = windowObject.AddComponent<UIWindow_YesNo>();
        GameObject yes = NGUITools.AddChild(windowObject);
        yes.AddComponent<UIButton>();
        UIButtonMessage message = yes.AddComponent<UIButtonMessage>();
        message.target = windowObject;
        message.functionName = "OnClick_Yes";

        window.StartCoroutine(window.Show());
        // Two steps let Show reach its wait state.
        EngineLoop.Step();
        EngineLoop.Step();
        Assert.Equal(UIWindow_YesNo.eState.wait, window.state);
        Assert.True(windowObject.activeSelf);

        UICamera.Click(yes);
        Assert.Equal(UIWindow_YesNo.eState.yes, window.state);

        // Two more steps let Show see the yes and deactivate the window.
        EngineLoop.Step();
        EngineLoop.Step();
        Assert.False(windowObject.activeSelf);
    }
}
