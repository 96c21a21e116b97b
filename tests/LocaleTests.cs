using UnityEngine;
using Xunit;

public class LocaleTests
{
    // A first launch's patch screen names its steps before the patch's tables are downloaded, so
    // their texts must come from the app's own locale tables, loaded as the patcher wakes.
    [Fact]
    public void FirstLaunchPatchStepsShowTheirTextsBeforeThePatchTablesLoad()
    {
        using (var world = new BootWorld("localetest"))
        {
            world.Start();
            EngineLoop.Step();
            Patcher patcher = Object.FindObjectOfType<Patcher>();
            BootWorld.Run(3000, () => patcher.state == "Updating..." || patcher.state.Contains("(MISSING)"));
            Assert.Equal("Updating...", patcher.state);
        }
    }
}
