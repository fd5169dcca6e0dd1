/*
 * Builds an animal unit with a fixed name text, portrait 0 and hippo stats, then sets armor to 10
 * after stat generation.
 */
using UnityEngine;

[System.Serializable]
public class Hippo : Unit // Beast
{
    public Hippo()
    {
        isAnimal = true;
        AssignUnitNumber();
        unitName = GameText.hippo;
        portraitNumber = 0;
        GenerateStats((int)UnitTypes.Hippo);
        PopulateActions();
        armorPoints = 10;
        autoLevel = true;
    }

}
