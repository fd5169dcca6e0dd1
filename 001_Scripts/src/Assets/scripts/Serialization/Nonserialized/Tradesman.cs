/*
 * Picks one of 28 tradesman kinds at random when constructed and keeps only that index, from which
 * a portrait number, a name and a description are looked up on every call. The index is a public
 * field of a serializable class, so the chosen kind can be stored and restored with the object.
 * Nothing is cached, so changing tradesmanNumber changes all three lookups at once. The three
 * getters share one numbering, so one value selects the matching entry in each switch.
 */
using UnityEngine;

[System.Serializable]
public class Tradesman
{
    /// <summary>
    /// Index of the tradesman kind, 0 to 27 when set by the constructor. It is the only state, and
    /// every getter switches on it.
    /// </summary>
    public int tradesmanNumber;

    /// <summary>
    /// Each new instance rolls its own kind, so two Tradesman objects created back to back can
    /// repeat the same kind; duplicates are not prevented.
    /// </summary>
    public Tradesman()
    {
        // The int overload of Random.Range excludes its upper bound, so this yields 0 through 27,
        // the 28 cases handled by each getter below. Adding a kind means raising this bound and
        // adding a case to every switch.
        int tradesmanChoice = Random.Range(0, 28);
        tradesmanNumber = tradesmanChoice;
    }

    /// <summary>
    /// Returns the portrait index for this tradesman, which equals tradesmanNumber for 0 to 27; for
    /// example, 13 returns 13.
    /// </summary>
    public int GetTradesPortraitNumber()
    {
        // Starts at 0, so a number outside 0 to 27 falls through the switch and yields portrait 0,
        // the same as the first kind.
        int value = 0;

        switch (tradesmanNumber)
        {
            case 0:
                value = 0;
                break;
            case 1:
                value = 1;
                break;
            case 2:
                value = 2;
                break;
            case 3:
                value = 3;
                break;
            case 4:
                value = 4;
                break;
            case 5:
                value = 5;
                break;
            case 6:
                value = 6;
                break;
            case 7:
                value = 7;
                break;
            case 8:
                value = 8;
                break;
            case 9:
                value = 9;
                break;
            case 10:
                value = 10;
                break;
            case 11:
                value = 11;
                break;
            case 12:
                value = 12;
                break;
            case 13:
                value = 13;
                break;
            case 14:
                value = 14;
                break;
            case 15:
                value = 15;
                break;
            case 16:
                value = 16;
                break;
            case 17:
                value = 17;
                break;
            case 18:
                value = 18;
                break;
            case 19:
                value = 19;
                break;
            case 20:
                value = 20;
                break;
            case 21:
                value = 21;
                break;
            case 22:
                value = 22;
                break;
            case 23:
                value = 23;
                break;
            case 24:
                value = 24;
                break;
            case 25:
                value = 25;
                break;
            case 26:
                value = 26;
                break;
            case 27:
                value = 27;
                break;
        }

        return value;
    }

    /// <summary>
    /// Returns the display name held in GameText for the current kind; for example, 4 yields
    /// GameText.engineer.
    /// </summary>
    public string GetName()
    {
        // Stays empty when tradesmanNumber is outside 0 to 27, because no case matches and there
        // is no default branch.
        string tradesmanName = "";

        // Cases follow the same order as the portrait switch, so a given number picks the matching
        // portrait and name.
        switch (tradesmanNumber)
        {
            case 0:
                tradesmanName = GameText.carpenter;
                break;
            case 1:
                tradesmanName = GameText.brewer;
                break;
            case 2:
                tradesmanName = GameText.armorsmith;
                break;
            case 3:
                tradesmanName = GameText.surgeon;
                break;
            case 4:
                tradesmanName = GameText.engineer;
                break;
            case 5:
                tradesmanName = GameText.preserver;
                break;
            case 6:
                tradesmanName = GameText.weaponsmith;
                break;
            case 7:
                tradesmanName = GameText.stableHand;
                break;
            case 8:
                tradesmanName = GameText.stitcher;
                break;
            case 9:
                tradesmanName = GameText.chemist;
                break;
            case 10:
                tradesmanName = GameText.gunsmith;
                break;
            case 11:
                tradesmanName = GameText.butcher;
                break;
            case 12:
                tradesmanName = GameText.counterfeiter;
                break;
            case 13:
                tradesmanName = GameText.madame;
                break;
            case 14:
                tradesmanName = GameText.scribe;
                break;
            case 15:
                tradesmanName = GameText.jester;
                break;
            case 16:
                tradesmanName = GameText.lizardHunter;
                break;
            case 17:
                tradesmanName = GameText.garbageDiver;
                break;
            case 18:
                tradesmanName = GameText.ratCatcher;
                break;
            case 19:
                tradesmanName = GameText.diplomat;
                break;
            case 20:
                tradesmanName = GameText.spy;
                break;
            case 21:
                tradesmanName = GameText.plastician;
                break;
            case 22:
                tradesmanName = GameText.tanner;
                break;
            case 23:
                tradesmanName = GameText.scrapSmelter;
                break;
            case 24:
                tradesmanName = GameText.skinFiend;
                break;
            case 25:
                tradesmanName = GameText.scrapHauler;
                break;
            case 26:
                tradesmanName = GameText.saltpeterDiviner;
                break;
            case 27:
                tradesmanName = GameText.tireKicker;
                break;

        }

        return tradesmanName;
    }

    /// <summary>
    /// Returns the description text for the current kind from GameText's sd fields.
    /// </summary>
    public string GetDescription()
    {
        // Empty for any number with no matching case, as in the other getters.
        string tradesmanDescription = "";

        // The sd suffix does not track the case number. Case 0 reads sd0, cases 1 to 19 read
        // sd(n+1), and cases 20 to 27 read sd(n+2); for example, case 1 gives sd2, case 19 gives
        // sd20 and case 20 gives sd22. Keep this offset in mind when adding or reordering kinds.
        switch (tradesmanNumber)
        {
            case 0:
                tradesmanDescription = GameText.sd0;
                break;
            case 1:
                tradesmanDescription = GameText.sd2;
                break;
            case 2:
                tradesmanDescription = GameText.sd3;
                break;
            case 3:
                tradesmanDescription = GameText.sd4;
                break;
            case 4:
                tradesmanDescription = GameText.sd5;
                break;
            case 5:
                tradesmanDescription = GameText.sd6;
                break;
            case 6:
                tradesmanDescription = GameText.sd7;
                break;
            case 7:
                tradesmanDescription = GameText.sd8;
                break;
            case 8:
                tradesmanDescription = GameText.sd9;
                break;
            case 9:
                tradesmanDescription = GameText.sd10;
                break;
            case 10:
                tradesmanDescription = GameText.sd11;
                break;
            case 11:
                tradesmanDescription = GameText.sd12;
                break;
            case 12:
                tradesmanDescription = GameText.sd13;
                break;
            case 13:
                tradesmanDescription = GameText.sd14;
                break;
            case 14:
                tradesmanDescription = GameText.sd15;
                break;
            case 15:
                tradesmanDescription = GameText.sd16;
                break;
            case 16:
                tradesmanDescription = GameText.sd17;
                break;
            case 17:
                tradesmanDescription = GameText.sd18;
                break;
            case 18:
                tradesmanDescription = GameText.sd19;
                break;
            case 19:
                tradesmanDescription = GameText.sd20;
                break;
            case 20:
                tradesmanDescription = GameText.sd22;
                break;
            case 21:
                tradesmanDescription = GameText.sd23;
                break;
            case 22:
                tradesmanDescription = GameText.sd24;
                break;
            case 23:
                tradesmanDescription = GameText.sd25;
                break;
            case 24:
                tradesmanDescription = GameText.sd26;
                break;
            case 25:
                tradesmanDescription = GameText.sd27;
                break;
            case 26:
                tradesmanDescription = GameText.sd28;
                break;
            case 27:
                tradesmanDescription = GameText.sd29;
                break;
        }

        return tradesmanDescription;
    }

}
