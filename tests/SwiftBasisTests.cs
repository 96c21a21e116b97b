using Swift.Infra.Basis;
using Xunit;

public class SwiftBasisTests
{
    [Fact]
    public void PercentParsedFromTextAppliesToAnAmount()
    {
        // "12.5" keeps two fraction digits: 12.50% of 500 is 62 after truncation.
        Assert.Equal(62, 500 * new Percent("12.5"));
        Assert.Equal(3333, new Percent(1, 3).Value);
    }
}
