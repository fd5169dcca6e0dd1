/*
 * Holds a specialist's type, which also serves as its portrait number, and turns that type into a
 * display name and a description through GameText. Being Serializable, the object is made of just
 * these two int fields; neither method changes them.
 */
using System;

/// <summary>
/// A captured specialist (cartographer, porter, scout, herald), as Tradesman and Hostage are.
/// </summary>
[Serializable]
public class Specialist
{
    public int specialistType;
    public int portraitNumber;

    // Party.AddSpecialist: 0 cartographer, 1 porter, 2 scout, 3 herald
    public Specialist(int _type)
    {
        specialistType = _type;
        portraitNumber = _type; // GameSprites.SpecialistPortraits, one a specialist
    }

    public string GetName()
    {
        // Stays empty for a type outside 0 to 3, because the switch has no default case.
        string specialistName = "";
        switch (specialistType)
        {
            case 0:
                specialistName = GameText.cartographer;
                break;
            case 1:
                specialistName = GameText.porter;
                break;
            case 2:
                specialistName = GameText.scout;
                break;
            case 3:
                specialistName = GameText.herald;
                break;
        }
        return specialistName;
    }

    public string GetDescription()
    {
        // As in GetName, a type outside 0 to 3 leaves this empty string as the result.
        string specialistDescription = "";
        switch (specialistType)
        {
            case 0:
                specialistDescription = GameText.sd100;
                break;
            case 1:
                specialistDescription = GameText.sd102;
                break;
            case 2:
                specialistDescription = GameText.sd103;
                break;
            case 3:
                specialistDescription = GameText.sd104;
                break;
        }
        return specialistDescription;
    }
}
