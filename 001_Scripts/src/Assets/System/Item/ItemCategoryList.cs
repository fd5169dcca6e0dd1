/// <summary>
/// Item.itemMasterCategory.
/// </summary>
public enum ItemCategoryList
{
    shield = 1,
    weapon = 3,
}
