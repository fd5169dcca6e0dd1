/*
 * Builds a randomized record for a captured hostage. The constructor rolls a type, takes the next
 * number from a shared counter, sets the ransom and sex from the type, and for higher types picks
 * a town. The type is the key that the name, portrait and location lookups all read, so it must be
 * set before anything else runs. The ransom is stored once at creation and is only adjusted when
 * it is read, by a multiplier that applies while the player's operation has the diplomat flag.
 */
using UnityEngine; 


/// <summary>
/// Marks the class so that serializers which honor this attribute, such as Unity's, can store its
/// public fields.
/// </summary>
[System.Serializable]
public class Hostage
{
    public bool isMale;
    /// <summary>
    /// Nothing in this class sets this flag, so a new hostage keeps the default of false.
    /// </summary>
    public bool isHumanShield;
    /// <summary>
    /// Taken from a static counter that every new hostage increments.
    /// </summary>
    public int humanShieldNumber;
    /// <summary>
    /// The switches below handle keys 1 to 21, but the constructor's roll gives 1 to 20, because
    /// Unity's integer Random.Range excludes its upper bound.
    /// </summary>
    public int hostageType;
    public int hostageRansomAmount;
    /// <summary>
    /// Set only for types 16 and above; for lower types it stays null.
    /// </summary>
    public string hostageLocation;

    // This function creates the profile required when capturing a new hostage. 
    public Hostage()
    {
        // The game now has about 20 different types of hostages.
        hostageType = Random.Range(1, 21);

        // First assigns the hostage a number to later confirm they are a human sheild. Hostage shield numbers only increase.
        AssignHumanShieldNumber();

        // Assumes they're male.
        isMale = true;

        // Set other stats based on the class assigned above.
        SetHostageStats();

        // Randomizes the location that this hostage was captured at.
        RandomizeHostageLocation();
    }

    // Assigns the human shield number.
    public void AssignHumanShieldNumber()
    {
        // Incrementing before reading means that if the counter stands at 5, this hostage gets 6
        // and the counter is left at 6.
        Raiders.MiscGameData.humanShieldNumberCounter += 1;
        humanShieldNumber = Raiders.MiscGameData.humanShieldNumberCounter;
    }

    // Uses the hostage type to assign the ransom amount and gender.
    void SetHostageStats()
    {
        // Grabs the base ransom for the campaign.
        int baseRansom = GameData.hostageRansomBaseAmount;

        // Based on the hostage type, assign various stats.
        switch (hostageType)
        {
            // Each band runs from a multiple of the base ransom up to one below the next multiple,
            // because the integer Random.Range excludes its maximum.
            case 1:
                // For example, with a base of 100, type 1 gives 100 to 199.
                hostageRansomAmount = Random.Range(baseRansom, (baseRansom * 2));
                break;

            case 2:
                hostageRansomAmount = Random.Range((baseRansom * 2), (baseRansom * 3));
                break;

            case 3:
                hostageRansomAmount = Random.Range((baseRansom * 3), (baseRansom * 4));
                // This is one of the lines that only ever sets false, which is why the constructor
                // resets isMale to true before this method runs.
                isMale = false;
                break;

            case 4:
                hostageRansomAmount = Random.Range((baseRansom * 4), (baseRansom * 5));
                break;

            case 5:
                hostageRansomAmount = Random.Range((baseRansom * 5), (baseRansom * 6));
                isMale = false;
                break;

            case 6:
                hostageRansomAmount = Random.Range((baseRansom * 6), (baseRansom * 7));
                break;

            case 7:
                hostageRansomAmount = Random.Range((baseRansom * 7), (baseRansom * 8));
                break;

            case 8:
                hostageRansomAmount = Random.Range((baseRansom * 8), (baseRansom * 9));
                break;

            case 9:
                hostageRansomAmount = Random.Range((baseRansom * 9), (baseRansom * 10));
                isMale = false;
                break;

            // Types 10 and 11 reuse type 9's band of 9x to 10x. From here on, male and female
            // types come in pairs that share a band.
            case 10:
                hostageRansomAmount = Random.Range((baseRansom * 9), (baseRansom * 10));
                break;

            case 11:
                hostageRansomAmount = Random.Range((baseRansom * 9), (baseRansom * 10));
                isMale = false;
                break;

            case 12:
                hostageRansomAmount = Random.Range((baseRansom * 10), (baseRansom * 11));
                break;

            case 13:
                hostageRansomAmount = Random.Range((baseRansom * 10), (baseRansom * 11));
                isMale = false;
                break;

            case 14:
                hostageRansomAmount = Random.Range((baseRansom * 11), (baseRansom * 12));
                break;

            case 15:
                hostageRansomAmount = Random.Range((baseRansom * 11), (baseRansom * 12));
                isMale = false;
                break;

            // Types 16 to 21 drop back to the middle bands of 5x to 8x.
            case 16:
                hostageRansomAmount = Random.Range((baseRansom * 5), (baseRansom * 6));
                break;

            case 17:
                hostageRansomAmount = Random.Range((baseRansom * 5), (baseRansom * 6));
                isMale = false;
                break;

            case 18:
                hostageRansomAmount = Random.Range((baseRansom * 6), (baseRansom * 7));
                break;

            case 19:
                hostageRansomAmount = Random.Range((baseRansom * 6), (baseRansom * 7));
                isMale = false;
                break;

            case 20:
                hostageRansomAmount = Random.Range((baseRansom * 7), (baseRansom * 8));
                break;

            case 21:
                hostageRansomAmount = Random.Range((baseRansom * 7), (baseRansom * 8));
                isMale = false;
                break;
        }
    }

    // Grabs the unit's name. 
    public string GetName()
    {
        // Get the name of this hostage/shield from the random number previously assigned in the constructor.
        string returnValue = "";

        // A type with no matching case returns the empty string.
        switch (hostageType)
        {
            case 1:
                returnValue = GameText.h1Name;
                break;

            case 2:
                returnValue = GameText.h2Name;
                break;

            case 3:
                returnValue = GameText.h3Name;
                break;

            case 4:
                returnValue = GameText.h4Name;
                break;

            case 5:
                returnValue = GameText.h5Name;
                break;

            case 6:
                returnValue = GameText.h6Name;
                break;

            case 7:
                returnValue = GameText.h7Name;
                break;

            case 8:
                returnValue = GameText.h8Name;
                break;

            case 9:
                returnValue = GameText.h9Name;
                break;

            case 10:
                returnValue = GameText.h10Name;
                break;

            case 11:
                returnValue = GameText.h11Name;
                break;

            case 12:
                returnValue = GameText.h12Name;
                break;

            case 13:
                returnValue = GameText.h13Name;
                break;

            case 14:
                returnValue = GameText.h14Name;
                break;

            case 15:
                returnValue = GameText.h15Name;
                break;

            case 16:
                returnValue = GameText.h16Name;
                break;

            case 17:
                returnValue = GameText.h17Name;
                break;

            case 18:
                returnValue = GameText.h18Name;
                break;

            case 19:
                returnValue = GameText.h19Name;
                break;

            case 20:
                returnValue = GameText.h20Name;
                break;

            case 21:
                returnValue = GameText.h21Name;
                break;
        }

        return returnValue;
    }

    // Determines which hostage portrait this hostage is assigned. 
    public int GetHostagePortraitNumber()
    {
        // Zero is both the portrait for type 3 and the result for any type that has no case.
        int returnValue = 0;
        switch (hostageType)
        {
            case 1:
                returnValue = 1;
                break;

            case 2:
                returnValue = 3;
                break;

            case 3:
                returnValue = 0;
                break;

            case 4:
                returnValue = 5;
                break;

            case 5:
                returnValue = 4;
                break;

            case 6:
                returnValue = 3;
                break;

            case 7:
                returnValue = 1;
                break;

            case 8:
                returnValue = 6;
                break;

            case 9:
                returnValue = 6;
                break;

            case 10:
                returnValue = 1;
                break;

            case 11:
                returnValue = 1;
                break;

            case 12:
                returnValue = 1;
                break;

            case 13:
                returnValue = 2;
                break;

            case 14:
                returnValue = 1;
                break;

            case 15:
                returnValue = 2;
                break;

            case 16:
                returnValue = 1;
                break;

            case 17:
                returnValue = 2;
                break;

            case 18:
                returnValue = 1;
                break;

            case 19:
                returnValue = 2;
                break;

            case 20:
                returnValue = 1;
                break;

            case 21:
                returnValue = 2;
                break;
        }

        return returnValue;
    }

    public void RandomizeHostageLocation()
    {
        // Lower types leave hostageLocation untouched, so it stays null unless something else sets
        // it.
        if (hostageType >= 16)
        {
            // This returns 0 to 6, and each of those values has a case below, so a qualifying
            // hostage always gets a town.
            int random = UnityEngine.Random.Range(0, 7);

            switch (random)
            {
                case 0:
                    // The stored text begins with a separator rather than being the bare town
                    // name.
                    this.hostageLocation = " - " + GameText.town1;
                    break;
                case 1:
                    this.hostageLocation = " - " + GameText.town2;
                    break;
                case 2:
                    this.hostageLocation = " - " + GameText.town3;
                    break;
                case 3:
                    this.hostageLocation = " - " + GameText.town4;
                    break;
                case 4:
                    this.hostageLocation = " - " + GameText.town5;
                    break;
                case 5:
                    this.hostageLocation = " - " + GameText.town6;
                    break;
                case 6:
                    this.hostageLocation = " - " + GameText.town7;
                    break;
            }
        }
    }

    // Grabs the ransom for the hostage. Calculates different ransom amounts when the player has the Diplomat.
    public int GetHostageRansomAmount()
    {
        // The stored ransom is copied and never changed, so repeated calls do not compound the
        // multiplier.
        int finalRansomAmount = hostageRansomAmount;

        if (Raiders.PlayerOperation.hasDiplomat)
        {
            // This is integer multiplication. For example, a stored 450 with a multiplier of 2
            // returns 900, while hostageRansomAmount stays at 450.
            finalRansomAmount *= GameData.diplomatRandomMultiplier;
        }

        return finalRansomAmount;
    }
}
