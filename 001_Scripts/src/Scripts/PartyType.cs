/// <summary>
/// Party.partyType.
/// </summary>
public static class PartyType
{
    public const int playerHorde = 0;
    public const int Mercenary = 1;
    public const int Caravan = 4;
    /// <summary>
    /// Same value as Caravan, so a check for either constant matches both.
    /// </summary>
    public const int Trading = 4;
    public const int Expeditionary = 6;
}
