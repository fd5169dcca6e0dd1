/// <summary>
/// The bios of Unit.ChooseBio(int).
/// </summary>
public enum BioGenres
{
    Militia = 0,
    Mercenary = 1,
    Regulator = 2,
    Slaver = 3,
    Soldier = 5,
    Cultist = 6,
    Pilot = 7,
}
