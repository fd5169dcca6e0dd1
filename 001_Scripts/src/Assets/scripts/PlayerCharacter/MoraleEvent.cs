/// <summary>
/// Events of Unit.AdjustMorale.
/// </summary>
public enum MoraleEvent
{
    Paid = 21,
    Jester = 50,
}
