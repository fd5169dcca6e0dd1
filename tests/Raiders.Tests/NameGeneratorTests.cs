using System;
using Xunit;

public class NameGeneratorTests
{
    // The generators index fixed tables with random numbers: every roll must land on a name.
    [Fact]
    public void EveryRollGivesAName()
    {
        // A fixed seed makes the 2000 rolls per generator repeat, and the method name in the
        // message points to the failing generator.
        UnityEngine.Random.InitState(7);
        Func<string>[] generators = { NameGenerator.MaleNames, NameGenerator.FemaleNames, NameGenerator.PartyName,
            NameGenerator.TribalNames, NameGenerator.TribalNamesOther, NameGenerator.SoldierNames };
        foreach (Func<string> generate in generators)
            for (int i = 0; i < 2000; i++)
                Assert.False(string.IsNullOrWhiteSpace(generate()), generate.Method.Name);
    }
}
