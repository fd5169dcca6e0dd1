/// <summary>
/// TooltipTrigger.tooltipNumber by name.
/// </summary>
public static class TooltipName
{
    /// <summary>
    /// This must equal the tooltipNumber set on the trigger it names.
    /// </summary>
    public const int CaravanNoFear = 530;
}
