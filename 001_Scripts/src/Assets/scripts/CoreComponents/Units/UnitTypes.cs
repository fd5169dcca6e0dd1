/// <summary>
/// Unit kinds for Unit.GenerateStats: the numbers of its cases; the kinds it has no case for take no stat bonus.
/// </summary>
public enum UnitTypes
{
    Guard = 0,
    Leader = 1,
    Soldier = 2,
    Militia = 3,
    Mercenary = 4,
    Slaver = 5,
    Savage = 6,
    Regulator = 8,
    Raider = 10,
    Hippo = 20,
}
