/// <summary>
/// Item.itemMasterCategory.
/// </summary>
public enum ItemCategoryList
{
    /// <summary>
    /// Numbered 0 to 4 in order, with no gaps between them.
    /// </summary>
    helmet = 0,
    shield = 1,
    armor = 2,
    weapon = 3,
    accessory = 4,
}
