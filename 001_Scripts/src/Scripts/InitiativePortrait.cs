/*
 * Holds a unit portrait and a tooltip trigger for one initiative entry.
 */
using UnityEngine;

public class InitiativePortrait : MonoBehaviour
{
    public Portrait UnitPortrait;
    public TooltipTrigger ToolTrigger;
}
