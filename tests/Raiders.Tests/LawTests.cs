using System.Collections.Generic;
using Xunit;

public class LawTests
{
    // A new law is one of the thirty; each has its name, description and bonus text for the laws screen.
    [Fact]
    public void EveryLawTheWheelGivesIsDescribed()
    {
        GameText.English();
        // With a fixed seed the thousand rolls repeat on every run, and they reach all thirty law
        // numbers.
        UnityEngine.Random.InitState(3);
        var seen = new HashSet<int>();
        for (int i = 0; i < 1000; i++)
        {
            var law = new Law();
            Assert.InRange(law.lawNumber, 0, 29);
            Assert.False(string.IsNullOrEmpty(law.GetName()));
            Assert.False(string.IsNullOrEmpty(law.GetDescription()));
            Assert.False(string.IsNullOrEmpty(law.GetBonusDescription()));
            seen.Add(law.lawNumber);
        }
        // Every number from 0 to 29 came up at least once.
        Assert.Equal(30, seen.Count);
    }
}
