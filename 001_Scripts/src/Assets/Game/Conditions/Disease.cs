/*
 * Turns a disease number into a name and a penalty text. InitializeDisease stores the number
 * first, then fills both strings from GameText labels and GameData penalty values in one switch.
 * The strings are built once, so they keep the GameData values as they were at that call.
 */
using System;

/// <summary>
/// A disease: a penalty until it is cured (Unit.DeductDiseasePenalty reads it by number).
/// </summary>
[Serializable]
public class Disease
{
    public int diseaseNumber;
    public string diseaseName;
    public string diseasePenaltyDescription;

    // Unit.RollForDisease: 0-3 minor diseases, 10-13 major diseases
    public void InitializeDisease(int _number)
    {
        diseaseNumber = _number;

        // Any number other than 0-3 or 10-13 matches no case and has no default, so diseaseNumber
        // is stored but the name and text stay unchanged.
        switch (diseaseNumber)
        {
//Minor//
            case 0:
                diseaseName = GameText.diseaseMinor0;
                // Example: if diseasePenaltySmall were 5, the text is "(-5) " followed by the hit
                // points label.
                diseasePenaltyDescription = "(-" + GameData.diseasePenaltySmall + ") " + GameText.hitPoints;
                break;
            case 1:
                diseaseName = GameText.diseaseMinor1;
                diseasePenaltyDescription = "(-" + GameData.diseasePenaltySmall + ") " + GameText.hitChance;
                break;
            case 2:
                diseaseName = GameText.diseaseMinor2;
                // Two penalties in one text: initiative takes the b variant of the small penalty,
                // critical chance the plain one.
                diseasePenaltyDescription = "(-" + GameData.diseasePenaltySmallb + ") " + GameText.initiative + ", (-" + GameData.diseasePenaltySmall + ") " + GameText.criticalChance;
                break;
            case 3:
                diseaseName = GameText.diseaseMinor3;
                // Minor case 3, like major case 13, has no stat penalty text and shows
                // GameText.none.
                diseasePenaltyDescription = GameText.none;
                break;
//Major//
            case 10:
                diseaseName = GameText.diseaseMajor0;
                diseasePenaltyDescription = "(-" + GameData.diseasePenaltyLarge + ") " + GameText.hitPoints;
                break;
            case 11:
                diseaseName = GameText.diseaseMajor1;
                diseasePenaltyDescription = "(-" + GameData.diseasePenaltyLarge + ") " + GameText.hitChance;
                break;
            case 12:
                diseaseName = GameText.diseaseMajor2;
                // The major counterpart of case 2: the plain large penalty goes to critical chance
                // and the b variant to hit damage.
                diseasePenaltyDescription = "(-" + GameData.diseasePenaltyLarge + ") " + GameText.criticalChance + ", (-" + GameData.diseasePenaltyLargeb + ") " + GameText.hitDamage;
                break;
            case 13:
                diseaseName = GameText.diseaseMajor3;
                diseasePenaltyDescription = GameText.none;
                break;
        }
    }
}
