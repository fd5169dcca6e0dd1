/*
 * Builds a human shield already assigned to combat, with 40 hit points. The static counter is
 * incremented first, so names are numbered 1, 2, 3 across instances.
 */
using UnityEngine;

[System.Serializable]
public class HumanShield : Unit
{
    static int extension;
    public HumanShield()
    {
        extension++;
        isHumanShield = true;
        isAssignedToCombat = true;
        AssignUnitNumber();
        unitName = GameText.humanShield + " " + extension;
        portraitNumber = 0;
        hitPoints = 40;
    }

}
