/*
 * Checks that RootScript orders the AppInitializer types it finds, and that the Secure number
 * wrappers keep their values through operators, conversions and clamping.
 */
using System.Collections.Generic;
using GameKernel;
using Xunit;

public class StartTests
{
    [Fact]
    public void RootScriptRunsAppInitializersByPriority()
    {
        // Lowest priority first; the three at 0 run in class-name order.
        List<string> order = RootScript.FindInitializers(typeof(AppInitializerAttribute), null).ConvertAll(t => t.Name);
        Assert.Equal(new[] { "EventInitializer", "HeroEventInitializer", "TableLoading", "GameOption", "PlayerInfoInitializer", "TowerAppInitializer" }, order);
    }

    [Fact]
    public void SecureValuesKeepTheirValuesThroughOperators()
    {
        SecureInt level = 41;
        // Each operator returns a new wrapper: 41, plus 1, plus 8 gives 50.
        level++;
        level += 8;
        Assert.Equal(50, (int)level);
        Assert.True(level == new SecureInt(50) && level > 49);

        SecureFloat rate = 0.25f;
        rate *= 3;
        Assert.Equal(0.75f, (float)rate);

        // The value is 2^40 + 1 = 1099511627777, which checks that bits above 32 survive the
        // wrapper.
        SecureLong userNo = (1L << 40) + 1;
        Assert.Equal(1099511627777L, (long)userNo);

        // A lowered ceiling pulls the current value down with it.
        ClampSecureInt hp = new ClampSecureInt(100, 0, 100);
        hp.value = 150;
        Assert.Equal(100, hp.value);
        hp.max = 60;
        Assert.Equal(60, hp.value);

        // After all these operations the monitor's check is expected to pass.
        Assert.True(SecureNumberMonitor.Check());
    }
}
