/*
 * Describes one purchasable perk from one of three trees and applies it to a Unit. The constructor
 * stores the tree index and the perk number, then calls the matching Create method, which sets
 * perkCost, perkSpentCost and perkActivated from GameData tier constants. The Get methods build
 * display text from GameText entries chosen by perkNumber alone. ActivatePerk charges the unit
 * perkCost and marks the perk acquired. It then grants an Action, copies a bonus value or sets a
 * flag on the unit, and ends by calling the unit's RefreshPerkBonuses. Construction must set the
 * costs before ActivatePerk runs, because ActivatePerk reads perkCost.
 */
using System;

/// <summary>
/// The attribute lets serializers that honour it, such as Unity's, store the public fields,
/// including the acquired and activated state.
/// </summary>
[System.Serializable]
public class Perk
{
    /// <summary>
    /// _type chooses the tree: 0, 1 and 2 each call one Create method, and any other value calls
    /// none, so perkCost and perkSpentCost stay 0 and perkActivated stays false. Type and number
    /// are not checked against each other. For example, new Perk(0, 50, s) runs the first tree's
    /// table, finds no case 50 there, and also leaves the costs at 0.
    /// </summary>
    public Perk(int _type, int _perkNumber, int _perkSpriteNumber)
    {
        perkType = _type;
        perkNumber = _perkNumber;
        perkSpriteNumber = _perkSpriteNumber;

        // The three fields are assigned before this switch because every Create method reads
        // perkNumber.
        switch (perkType)
        {
            //Masochist
            case 0:
                CreatePerkMasochist();
                break;
            //Hellion
            case 1:
                CreatePerkHellion();
                break;
            //Brutician
            case 2:
                CreatePerkBrutician();
                break;
        }
    }

    #region Public Variables
    
    /// <summary>
    /// Tree index, 0, 1 or 2. Only the constructor reads it; no other method in this class uses it.
    /// </summary>
    public int perkType;
    /// <summary>
    /// Perk id. Each tree uses its own range (0–15, 50–65 and 100–115), split into four tiers of
    /// four, and every lookup in this class switches on this value alone.
    /// </summary>
    public int perkNumber;
    /// <summary>
    /// Stored as given; no method in this class reads it.
    /// </summary>
    public int perkSpriteNumber;
    /// <summary>
    /// The points ActivatePerk charges and GetDescription shows. A Create method sets it from the
    /// tier constant; it stays 0 if no case matched.
    /// </summary>
    public int perkCost;
    /// <summary>
    /// Holds the tier's perkSpentRequire constant. This class only stores it.
    /// </summary>
    public int perkSpentCost;
    
    /// <summary>
    /// ActivatePerk sets this to true; no method in this class reads it or sets it back to false.
    /// </summary>
    public bool perkAcquired;
    /// <summary>
    /// True for the first perk of each tier. Checked case by case, these are exactly the perks that
    /// add an Action in ActivatePerk; GetActivated turns the flag into a label.
    /// </summary>
    public bool perkActivated;

    #endregion

    #region Creation

    //Masochist
    public void CreatePerkMasochist()
    {
        // Numbers 0–15 form four tiers of four. Within a tier the perks differ only in that the
        // first one also sets perkActivated. Any other number falls to default and leaves all
        // three fields unset.
        switch (perkNumber)
        {
            default:
                break;

            //Tier 1
            case 0:
                // Tier one uses GameData's "One" constants for both the cost and the spent
                // requirement.
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                perkActivated = true;
                break;

            case 1:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            case 2:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            case 3:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            //Tier 2
            case 4:
                // The tier-two constants start here. For example, perk 5 gets perkCostTwo while
                // perk 3 gets perkCostOne.
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                perkActivated = true;
                break;

            case 5:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            case 6:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            case 7:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            //Tier 3
            case 8:
                // Tier three follows the same pattern: the first entry, 8, is activated and 9–11
                // are passive.
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                perkActivated = true;
                break;

            case 9:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            case 10:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            case 11:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            //Tier 4
            case 12:
                // Tier four: 12 is activated, and 13–15 use the same four-tier constants without
                // the flag.
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                perkActivated = true;
                break;

            case 13:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;

            case 14:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;

            case 15:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;
        }
    }
    
    //Hellion
    public void CreatePerkHellion()
    {
        // Same layout as the first tree, shifted by 50. Perk 50+k gets the cost tier and activated
        // flag of perk k, so 54 matches 4 (tier two, activated).
        switch (perkNumber)
        {
            default:
                break;

            //Tier 1
            case 50:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                perkActivated = true;
                break;

            case 51:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            case 52:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            case 53:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            //Tier 2
            case 54:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                perkActivated = true;
                break;

            case 55:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            case 56:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            case 57:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            //Tier 3
            case 58:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                perkActivated = true;
                break;

            case 59:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            case 60:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            case 61:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            //Tier 4
            case 62:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                perkActivated = true;
                break;

            case 63:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;

            case 64:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;

            case 65:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;
        }
    }

    //Brutician
    public void CreatePerkBrutician()
    {
        // Same layout, shifted by 100. Perk 100+k mirrors perk k, so 113 gets the tier-four
        // constants without the activated flag, just as 13 does.
        switch (perkNumber)
        {
            default:
                break;

            //Tier 1
            case 100:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                perkActivated = true;
                break;

            case 101:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            case 102:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            case 103:
                perkCost = GameData.perkCostOne;
                perkSpentCost = GameData.perkSpentRequireOne;
                break;

            //Tier 2
            case 104:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                perkActivated = true;
                break;

            case 105:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            case 106:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            case 107:
                perkCost = GameData.perkCostTwo;
                perkSpentCost = GameData.perkSpentRequireTwo;
                break;

            //Tier 3
            case 108:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                perkActivated = true;
                break;

            case 109:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            case 110:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            case 111:
                perkCost = GameData.perkCostThree;
                perkSpentCost = GameData.perkSpentRequireThree;
                break;

            //Tier 4
            case 112:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                perkActivated = true;
                break;

            case 113:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;

            case 114:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;

            case 115:
                perkCost = GameData.perkCostFour;
                perkSpentCost = GameData.perkSpentRequireFour;
                break;
        }
    }

    #endregion

    #region Information

    /// <summary>
    /// Returns the GameText name for perkNumber, or an empty string for a number not listed;
    /// perkType plays no part.
    /// </summary>
    public string GetName()
    {
        string _string = "";

        switch (perkNumber)
        {
            case 0:
                _string = GameText.perk0;
                break;
            case 1:
                _string = GameText.perk1;
                break;
            case 2:
                _string = GameText.perk2;
                break;
            case 3:
                _string = GameText.perk3;
                break;
            case 4:
                _string = GameText.perk4;
                break;
            case 5:
                _string = GameText.perk5;
                break;
            case 6:
                _string = GameText.perk6;
                break;
            case 7:
                _string = GameText.perk7;
                break;
            case 8:
                _string = GameText.perk8;
                break;
            case 9:
                _string = GameText.perk9;
                break;
            case 10:
                _string = GameText.perk10;
                break;
            case 11:
                _string = GameText.perk11;
                break;
            case 12:
                _string = GameText.perk12;
                break;
            case 13:
                _string = GameText.perk13;
                break;
            case 14:
                _string = GameText.perk14;
                break;
            case 15:
                _string = GameText.perk15;
                break;

            // The numbers listed match the three Create tables exactly, so every perk that
            // received a cost also has a name here.
            case 50:
                _string = GameText.perk50;
                break;
            case 51:
                _string = GameText.perk51;
                break;
            case 52:
                _string = GameText.perk52;
                break;
            case 53:
                _string = GameText.perk53;
                break;
            case 54:
                _string = GameText.perk54;
                break;
            case 55:
                _string = GameText.perk55;
                break;
            case 56:
                _string = GameText.perk56;
                break;
            case 57:
                _string = GameText.perk57;
                break;
            case 58:
                _string = GameText.perk58;
                break;
            case 59:
                _string = GameText.perk59;
                break;
            case 60:
                _string = GameText.perk60;
                break;
            case 61:
                _string = GameText.perk61;
                break;
            case 62:
                _string = GameText.perk62;
                break;
            case 63:
                _string = GameText.perk63;
                break;
            case 64:
                _string = GameText.perk64;
                break;
            case 65:
                _string = GameText.perk65;
                break;

            case 100:
                _string = GameText.perk100;
                break;
            case 101:
                _string = GameText.perk101;
                break;
            case 102:
                _string = GameText.perk102;
                break;
            case 103:
                _string = GameText.perk103;
                break;
            case 104:
                _string = GameText.perk104;
                break;
            case 105:
                _string = GameText.perk105;
                break;
            case 106:
                _string = GameText.perk106;
                break;
            case 107:
                _string = GameText.perk107;
                break;
            case 108:
                _string = GameText.perk108;
                break;
            case 109:
                _string = GameText.perk109;
                break;
            case 110:
                _string = GameText.perk110;
                break;
            case 111:
                _string = GameText.perk111;
                break;
            case 112:
                _string = GameText.perk112;
                break;
            case 113:
                _string = GameText.perk113;
                break;
            case 114:
                _string = GameText.perk114;
                break;
            case 115:
                _string = GameText.perk115;
                break;
        }

        return _string;
    }

    /// <summary>
    /// Builds the description text followed by a cost suffix. For example, with perkCost 2 the
    /// result is the perk's description, then " ■ ", the perkPointsRequired text and " (2)". For an
    /// unlisted number the description part is empty but the suffix is still added, showing " (0)"
    /// when no cost was set.
    /// </summary>
    public string GetDescription()
    {
        string _string = "";

        // Only one case runs, so += on the empty starting string gives the same result as plain
        // assignment.
        switch (perkNumber)
        {
            case 0:
                _string += GameText.perkDesc0;
                break;
            case 1:
                _string += GameText.perkDesc1;
                break;
            case 2:
                _string += GameText.perkDesc2;
                break;
            case 3:
                _string += GameText.perkDesc3;
                break;
            case 4:
                _string += GameText.perkDesc4;
                break;
            case 5:
                _string += GameText.perkDesc5;
                break;
            case 6:
                _string += GameText.perkDesc6;
                break;
            case 7:
                _string += GameText.perkDesc7;
                break;
            case 8:
                _string += GameText.perkDesc8;
                break;
            case 9:
                _string += GameText.perkDesc9;
                break;
            case 10:
                _string += GameText.perkDesc10;
                break;
            case 11:
                _string += GameText.perkDesc11;
                break;
            case 12:
                _string += GameText.perkDesc12;
                break;
            case 13:
                _string += GameText.perkDesc13;
                break;
            case 14:
                _string += GameText.perkDesc14;
                break;
            case 15:
                _string += GameText.perkDesc15;
                break;

            case 50:
                _string += GameText.perkDesc50;
                break;
            case 51:
                _string += GameText.perkDesc51;
                break;
            case 52:
                _string += GameText.perkDesc52;
                break;
            case 53:
                _string += GameText.perkDesc53;
                break;
            case 54:
                _string += GameText.perkDesc54;
                break;
            case 55:
                _string += GameText.perkDesc55;
                break;
            case 56:
                _string += GameText.perkDesc56;
                break;
            case 57:
                _string += GameText.perkDesc57;
                break;
            case 58:
                _string += GameText.perkDesc58;
                break;
            case 59:
                _string += GameText.perkDesc59;
                break;
            case 60:
                _string += GameText.perkDesc60;
                break;
            case 61:
                _string += GameText.perkDesc61;
                break;
            case 62:
                _string += GameText.perkDesc62;
                break;
            case 63:
                _string += GameText.perkDesc63;
                break;
            case 64:
                _string += GameText.perkDesc64;
                break;
            case 65:
                _string += GameText.perkDesc65;
                break;

            case 100:
                _string += GameText.perkDesc100;
                break;
            case 101:
                _string += GameText.perkDesc101;
                break;
            case 102:
                _string += GameText.perkDesc102;
                break;
            case 103:
                _string += GameText.perkDesc103;
                break;
            case 104:
                _string += GameText.perkDesc104;
                break;
            case 105:
                _string += GameText.perkDesc105;
                break;
            case 106:
                _string += GameText.perkDesc106;
                break;
            case 107:
                _string += GameText.perkDesc107;
                break;
            case 108:
                _string += GameText.perkDesc108;
                break;
            case 109:
                _string += GameText.perkDesc109;
                break;
            case 110:
                _string += GameText.perkDesc110;
                break;
            case 111:
                _string += GameText.perkDesc111;
                break;
            case 112:
                _string += GameText.perkDesc112;
                break;
            case 113:
                _string += GameText.perkDesc113;
                break;
            case 114:
                _string += GameText.perkDesc114;
                break;
            case 115:
                _string += GameText.perkDesc115;
                break;
        }

        // The number shown is the perkCost the Create method set, which is the same amount
        // ActivatePerk will charge.
        _string += " ■ " + GameText.perkPointsRequired + " (" + perkCost + ")";

        return _string;
    }

    /// <summary>
    /// Returns the same " ■ " separator that GetDescription uses, followed by either the activated
    /// or the passive text depending on perkActivated. It never returns an empty string.
    /// </summary>
    public string GetActivated()
    {
        string _string;

        if (perkActivated)
        {
            _string = " ■ " + GameText.activated;
        }
        else
        {
            _string = " ■ " + GameText.passive;
        }

        return _string;
    }

    /// <summary>
    /// Looks up flavor text for the same set of numbers as GetName. Unlisted numbers give an empty
    /// string and, unlike GetDescription, nothing is appended.
    /// </summary>
    public string GetFlavor()
    {
        string _string = "";

        switch (perkNumber)
        {
            case 0:
                _string += GameText.perkFlavor0;
                break;
            case 1:
                _string += GameText.perkFlavor1;
                break;
            case 2:
                _string += GameText.perkFlavor2;
                break;
            case 3:
                _string += GameText.perkFlavor3;
                break;
            case 4:
                _string += GameText.perkFlavor4;
                break;
            case 5:
                _string += GameText.perkFlavor5;
                break;
            case 6:
                _string += GameText.perkFlavor6;
                break;
            case 7:
                _string += GameText.perkFlavor7;
                break;
            case 8:
                _string += GameText.perkFlavor8;
                break;
            case 9:
                _string += GameText.perkFlavor9;
                break;
            case 10:
                _string += GameText.perkFlavor10;
                break;
            case 11:
                _string += GameText.perkFlavor11;
                break;
            case 12:
                _string += GameText.perkFlavor12;
                break;
            case 13:
                _string += GameText.perkFlavor13;
                break;
            case 14:
                _string += GameText.perkFlavor14;
                break;
            case 15:
                _string += GameText.perkFlavor15;
                break;

            case 50:
                _string += GameText.perkFlavor50;
                break;
            case 51:
                _string += GameText.perkFlavor51;
                break;
            case 52:
                _string += GameText.perkFlavor52;
                break;
            case 53:
                _string += GameText.perkFlavor53;
                break;
            case 54:
                _string += GameText.perkFlavor54;
                break;
            case 55:
                _string += GameText.perkFlavor55;
                break;
            case 56:
                _string += GameText.perkFlavor56;
                break;
            case 57:
                _string += GameText.perkFlavor57;
                break;
            case 58:
                _string += GameText.perkFlavor58;
                break;
            case 59:
                _string += GameText.perkFlavor59;
                break;
            case 60:
                _string += GameText.perkFlavor60;
                break;
            case 61:
                _string += GameText.perkFlavor61;
                break;
            case 62:
                _string += GameText.perkFlavor62;
                break;
            case 63:
                _string += GameText.perkFlavor63;
                break;
            case 64:
                _string += GameText.perkFlavor64;
                break;
            case 65:
                _string += GameText.perkFlavor65;
                break;

            case 100:
                _string += GameText.perkFlavor100;
                break;
            case 101:
                _string += GameText.perkFlavor101;
                break;
            case 102:
                _string += GameText.perkFlavor102;
                break;
            case 103:
                _string += GameText.perkFlavor103;
                break;
            case 104:
                _string += GameText.perkFlavor104;
                break;
            case 105:
                _string += GameText.perkFlavor105;
                break;
            case 106:
                _string += GameText.perkFlavor106;
                break;
            case 107:
                _string += GameText.perkFlavor107;
                break;
            case 108:
                _string += GameText.perkFlavor108;
                break;
            case 109:
                _string += GameText.perkFlavor109;
                break;
            case 110:
                _string += GameText.perkFlavor110;
                break;
            case 111:
                _string += GameText.perkFlavor111;
                break;
            case 112:
                _string += GameText.perkFlavor112;
                break;
            case 113:
                _string += GameText.perkFlavor113;
                break;
            case 114:
                _string += GameText.perkFlavor114;
                break;
            case 115:
                _string += GameText.perkFlavor115;
                break;
        }

        return _string;
    }
    
    #endregion
    
    #region Mechanics

    /// <summary>
    /// Charges the unit and applies the perk's effect. It does not compare perkPointsAvailable with
    /// perkCost or check perkAcquired, so a caller that wants those limits must test them first.
    /// Calling it twice for the same perk charges twice. For an action perk that also adds a second
    /// Action, while bonus and flag perks end in the same state because they assign rather than
    /// add.
    /// </summary>
    public void ActivatePerk(Unit _unit)
    {
        // Spent and available move by the same amount, so their sum on the unit stays the same.
        // With 5 available, 0 spent and perkCost 2, the unit ends with 3 available and 2 spent.
        _unit.perkPointsSpent += perkCost;
        _unit.perkPointsAvailable -= perkCost;

        // Set before the effect switch, so an unlisted perkNumber still charges the unit and marks
        // the perk acquired even though no effect is applied.
        perkAcquired = true;
        
        // There are three kinds of effect. Each tier's first perk adds an Action built from a
        // fixed id, some perks copy a GameData bonus value into a unit field, and the rest set a
        // boolean flag on the unit.
        switch(perkNumber)
        {
            //***********  MASOCHIST  ***********
            //***********  TIER ONE  ***********
            case 0:
                // The Action goes into PerksActionsAvailable before PopulateActions is called, so
                // that call already sees the new entry. Every action perk repeats this
                // add-then-populate pair.
                _unit.PerksActionsAvailable.Add(new Action(300));
                _unit.PopulateActions();
                break;
            case 1:
                // Assigned rather than added, so applying it again leaves the same value.
                _unit.leatherSkinBonus = GameData.leatherSkinBonus;
                break;
            case 2:
                _unit.shieldExpertPerkTaken = true;
                break;
            case 3:
                _unit.oppositesAttractMasochistPerkTaken = true;
                break;

            //***********  TIER TWO  ***********
            case 4:
                _unit.PerksActionsAvailable.Add(new Action(301));
                _unit.PopulateActions();
                break;
            case 5:
                _unit.headBangerPerkTaken = true;
                break;
            case 6:
                _unit.colossusPerkTaken = true;
                break;
            case 7:
                _unit.wildThingPerkTaken = true;
                break;
            
            //***********  TIER THREE  ***********
            case 8:
                _unit.PerksActionsAvailable.Add(new Action(302));
                _unit.PopulateActions();
                break;
            case 9:
                _unit.shankersHoursPerkTaken = true;
                break;
            case 10:
                _unit.gunningForYouPerkTaken = true;
                break;
            case 11:
                _unit.hitMeAgainPerkTaken = true;
                break;

            //***********  TIER FOUR  ***********
            case 12:
                // Action ids in this tree go up by one per tier, 300 to 303; the other trees use
                // 310 to 313 and 320 to 323 in the same way.
                _unit.PerksActionsAvailable.Add(new Action(303));
                _unit.PopulateActions();
                break;
            case 13:
                _unit.stubbornBastardPerkTaken = true;
                break;
            case 14:
                _unit.tooStupidToFallPerkTaken = true;
                break;
            case 15:
                _unit.packAnimalPerkTaken = true;
                break;

            //***********  HELLION  ***********
            //***********  TIER ONE  ***********
            case 50:
                // Second tree, same pattern, with its tier openers at 50, 54, 58 and 62.
                _unit.PerksActionsAvailable.Add(new Action(310));
                _unit.PopulateActions();
                break;
            case 51:
                // This tree's bonus-value perks are 51 and 61; each copies a GameData constant
                // into the matching unit field.
                _unit.diggingDeathBonus = GameData.diggingDeathBonus;
                break;
            case 52:
                _unit.dickheadPerkTaken = true;
                break;
            case 53:
                _unit.oppositesAttractHellionPerkTaken = true;
                break;

            //***********  TIER TWO  ***********
            case 54:
                _unit.PerksActionsAvailable.Add(new Action(311));
                _unit.PopulateActions();
                break;
            case 55:
                _unit.bloodScentPerkTaken = true;
                break;
            case 56:
                _unit.agileMoverPerkTaken = true;
                break;
            case 57:
                _unit.iSpitAtTheePerkTaken = true;
                break;

            //***********  TIER THREE  ***********
            case 58:
                _unit.PerksActionsAvailable.Add(new Action(312));
                _unit.PopulateActions();
                break;
            case 59:
                _unit.masterShredderPerkTaken = true;
                break;
            case 60:
                _unit.wallBangerPerkTaken = true;
                break;
            case 61:
                // Like the other bonus perks, this one assigns a fixed GameData value rather than
                // adding to the unit's current value.
                _unit.keenToKillBonus = GameData.keenToKillBonus;
                break;

            //***********  TIER FOUR  ***********
            case 62:
                _unit.PerksActionsAvailable.Add(new Action(313));
                _unit.PopulateActions();
                break;
            case 63:
                _unit.doUntoOthersPerkTaken = true;
                break;
            case 64:
                _unit.gankerPerkTaken = true;
                break;
            case 65:
                _unit.bornToKillPerkTaken = true;
                break;

            //***********  BRUTICIAN  ***********
            //***********  TIER ONE  ***********
            case 100:
                // Third tree, with action perks at 100, 104, 108 and 112.
                _unit.PerksActionsAvailable.Add(new Action(320));
                _unit.PopulateActions();
                break;
            case 101:
                // This tree has two bonus-value perks, 101 and 102, both in tier one; the other
                // passive perks set flags.
                _unit.dogOfWarBonus = GameData.dogOfWarBonus;
                break;
            case 102:
                _unit.cantTouchThisBonus = GameData.cantTouchThisBonus;
                break;
            case 103:
                _unit.theDepartedPerkTaken = true;
                break;

            //***********  TIER TWO  ***********
            case 104:
                _unit.PerksActionsAvailable.Add(new Action(321));
                _unit.PopulateActions();
                break;
            case 105:
                _unit.rockAndRollPerkTaken = true;
                break;
            case 106:
                _unit.cornedTigerPerkTaken = true;
                break;
            case 107:
                _unit.whatsWrongPerkTaken = true;
                break;

            //***********  TIER THREE  ***********
            case 108:
                _unit.PerksActionsAvailable.Add(new Action(322));
                _unit.PopulateActions();
                break;
            case 109:
                _unit.noGumptionPerkTaken = true;
                break;
            case 110:
                _unit.oldSportPerkTaken = true;
                break;
            case 111:
                _unit.shitDisturberPerkTaken = true;
                break;

            //***********  TIER FOUR  ***********
            case 112:
                _unit.PerksActionsAvailable.Add(new Action(323));
                _unit.PopulateActions();
                break;
            case 113:
                _unit.heWasAnAssholePerkTaken = true;
                break;
            case 114:
                _unit.doctorDeathPerkTaken = true;
                break;
            case 115:
                _unit.grandpaSnuffPerkTaken = true;
                break;
        }

        // Runs for every perkNumber, including unlisted ones, and always after the action, bonus
        // or flag has been written to the unit.
        _unit.RefreshPerkBonuses();
    }

    #endregion
}
