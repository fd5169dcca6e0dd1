/// <summary>
/// Item.itemCategory numbers (0 where no armor is worn).
/// </summary>
public static class ItemCategories
{
    /// <summary>
    /// Shares the value 0 with HelmetLight, so a category of 0 reads the same for both.
    /// </summary>
    public const int None = 0;
    public const int HelmetLight = 0;
    public const int HelmetMedium = 1;
    public const int HelmetHeavy = 2;
    public const int HelmetVeryHeavy = 3;
    /// <summary>
    /// Helmets take 0 to 3, armor 4 to 7, shields 8 and 9, and weapons 10 to 15.
    /// </summary>
    public const int ArmorLight = 4;
    public const int ArmorMedium = 5;
    public const int ArmorHeavy = 6;
    public const int ArmorCombatFatigues = 7;
    public const int ShieldLight = 8;
    public const int ShieldHeavy = 9;
    public const int WeaponMeleeSharp = 10;
    public const int WeaponMeleeSharpTwoHanded = 11;
    public const int WeaponMeleeBlunt = 12;
    public const int WeaponMeleeBluntTwoHanded = 13;
    public const int WeaponRangedSmall = 14;
    public const int WeaponRangedLarge = 15;
    /// <summary>
    /// Nothing takes 16 to 19, so Accessory stands apart from the weapon numbers.
    /// </summary>
    public const int Accessory = 20;
}
