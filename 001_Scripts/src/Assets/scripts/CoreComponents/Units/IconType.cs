/// <summary>
/// What keeps a unit in line: fear, or loyalty (leaders and soldiers).
/// </summary>
public enum IconType
{
    Fear,
    Loyalty,
}
