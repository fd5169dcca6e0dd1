/// <summary>
/// Fortification.fortificationType.
/// </summary>
public static class FortificationType
{
    /// <summary>
    /// Plain int constants rather than an enum, so they compare directly with an int field; values
    /// run 0 to 5 with no gaps.
    /// </summary>
    public const int Tower = 0;
    public const int Barbwire = 1;
    public const int Pikes = 2;
    public const int WallsWood = 3;
    public const int GateWood = 4;
    public const int Citadel = 5;
}
