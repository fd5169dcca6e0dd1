/*
 * Rolls a random treasure index when constructed and looks up the treasure's name and description
 * in GameText by that index on each call. The index is a public field of a serializable class, so
 * it can be saved with the object. Name and description are recomputed from it rather than stored,
 * and either one is an empty string when no case matches.
 */
using UnityEngine;

[System.Serializable]
public class Treasure {

    /// <summary>
    /// Index shared by both getters; the constructor sets it to a value from 0 through 10.
    /// </summary>
    public int treasureNumber;

    public Treasure() {
        // The roll happens at construction, so a new Treasure already has its index chosen before
        // any getter is called.
        CreateTreasure();
    }

    void CreateTreasure() {
        // Random.Range with int arguments excludes the maximum, so i takes one of eleven values, 0
        // through 10.
        int i = Random.Range(0, 11);
        treasureNumber = i;
    }

    /// <summary>
    /// Name for the current index, where the suffix matches the case number; for example, 3 gives
    /// GameText.treasureName3.
    /// </summary>
    public string GetName() {
        string treasureName = "";
        switch (treasureNumber) {
            case 0:
                treasureName = GameText.treasureName0;
                break;
            case 1:
                treasureName = GameText.treasureName1;
                break;
            case 2:
                treasureName = GameText.treasureName2;
                break;
            case 3:
                treasureName = GameText.treasureName3;
                break;
            case 4:
                treasureName = GameText.treasureName4;
                break;
            case 5:
                treasureName = GameText.treasureName5;
                break;
            case 6:
                treasureName = GameText.treasureName6;
                break;
            case 7:
                treasureName = GameText.treasureName7;
                break;
            case 8:
                treasureName = GameText.treasureName8;
                break;
            case 9:
                treasureName = GameText.treasureName9;
                break;
            case 10:
                treasureName = GameText.treasureName10;
                break;
            case 11:
                treasureName = GameText.treasureName11;
                break;
        }
        return treasureName;
    }

    /// <summary>
    /// For the same treasureNumber this uses the same suffix as GetName; for example, 7 gives
    /// treasureName7 and treasureDesc7.
    /// </summary>
    public string GetDescription() {
        string treasureDescription = "";

        switch (treasureNumber) {
            case 0:
                treasureDescription = GameText.treasureDesc0;
                break;
            case 1:
                treasureDescription = GameText.treasureDesc1;
                break;
            case 2:
                treasureDescription = GameText.treasureDesc2;
                break;
            case 3:
                treasureDescription = GameText.treasureDesc3;
                break;
            case 4:
                treasureDescription = GameText.treasureDesc4;
                break;
            case 5:
                treasureDescription = GameText.treasureDesc5;
                break;
            case 6:
                treasureDescription = GameText.treasureDesc6;
                break;
            case 7:
                treasureDescription = GameText.treasureDesc7;
                break;
            case 8:
                treasureDescription = GameText.treasureDesc8;
                break;
            case 9:
                treasureDescription = GameText.treasureDesc9;
                break;
            case 10:
                treasureDescription = GameText.treasureDesc10;
                break;
            case 11:
                treasureDescription = GameText.treasureDesc11;
                break;
        }

        return treasureDescription;
    }

}
