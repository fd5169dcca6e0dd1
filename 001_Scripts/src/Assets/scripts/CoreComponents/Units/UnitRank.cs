/// <summary>
/// Unit.unitRank: 0 is raider, 1 is sergeant, 2 is lt., 3 is cap.
/// </summary>
public enum UnitRank
{
    Unranked = 0,
    Captain = 3,
}
