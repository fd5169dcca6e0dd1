/* Name: Law.cs
 * Description: Calculates laws in the game for adoption by the player.
 */
using UnityEngine;

/// <summary>
/// A randomly drawn law that the player can adopt. lawNumber, from 0 to 29, is the single key that
/// picks the bonus and penalty values from GameData, the effects AdoptLaw applies, and the text
/// returned by GetName, GetDescription and GetBonusDescription. The class is serializable, so
/// Unity's serializer can keep its three fields with whatever object holds the law.
/// </summary>
[System.Serializable]
public class Law
{
    /// <summary>
    /// CreateLaw sets this to a value from 0 to 29, and every switch in the class has a case for
    /// each of those values.
    /// </summary>
    public int lawNumber;
    /// <summary>
    /// No case sets this for laws 4, 6, 8, 10, 13, 14, 15, 19 and 25, so for them it keeps its
    /// previous value, which is 0 on a fresh instance.
    /// </summary>
    public int lawBonus;
    /// <summary>
    /// No case sets this for laws 1, 4, 7, 9, 10, 12, 13, 15, 16, 18, 21 and 26. Law 5 sets it to 0
    /// explicitly, and law 6 sets a literal 1 instead of reading a GameData value.
    /// </summary>
    public int lawPenalty;

    /// <summary>
    /// Each new law rolls itself at construction, so a fresh instance can be shown and adopted
    /// without any further setup call.
    /// </summary>
    public Law()
    {
        CreateLaw();
    }

    /// <summary>
    /// Public, so it can also reroll an existing law. Each case writes only the fields it names, so
    /// a reroll can carry the other field over from the previous roll: law 0 followed by law 1
    /// leaves law 0's penalty on the instance.
    /// </summary>
    public void CreateLaw()
    {
        // The int overload of Random.Range excludes 30, so the roll gives 0 to 29 with equal odds,
        // one value for each case below.
        int random = Random.Range(0, 30);
        lawNumber = random;

        switch (lawNumber)
        {
            case 0:
                lawBonus = GameData.lb0;
                lawPenalty = GameData.lp0;
                break;
            case 1:
                lawBonus = GameData.lb1;
                break;
            case 2:
                lawBonus = GameData.lb2;
                lawPenalty = GameData.lp2;
                break;
            case 3:
                lawBonus = GameData.lb3;
                lawPenalty = GameData.lp3;
                break;
            // Laws 4, 10, 13 and 15 store no values. Law 4 has its effect only in AdoptLaw, where
            // it changes tax rates, and laws 10, 13 and 15 add nothing there beyond the journal
            // entry.
            case 4:
                break;
            case 5:
                lawBonus = GameData.lb5;
                lawPenalty = 0;
                break;
            // Law 6 keeps a fixed penalty of 1, which AdoptLaw copies to law6Penalty alongside its
            // reset of the hideout.
            case 6:
                lawPenalty = 1;
                break;
            case 7:
                lawBonus = GameData.lp7;
                break;
            case 8:
                lawPenalty = GameData.lp8;
                break;
            case 9:
                lawBonus = GameData.lb9;
                break;
            case 10:
                break;
            case 11:
                lawBonus = GameData.lb11;
                lawPenalty = GameData.lp11;
                break;
            case 12:
                lawBonus = GameData.lb12;
                break;
            case 13:
                break;
            case 14:
                lawPenalty = GameData.lp14;
                break;
            case 15:
                break;
            case 16:
                lawBonus = GameData.lb16;
                break;
            case 17:
                lawBonus = GameData.lb17;
                lawPenalty = GameData.lp17;
                break;
            case 18:
                lawBonus = GameData.lb18;
                break;
            case 19:
                lawPenalty = GameData.lp19;
                break;
            case 20:
                lawBonus = GameData.lb20;
                lawPenalty = GameData.lp20;
                break;
            case 21:
                lawBonus = GameData.lb21;
                break;
            case 22:
                lawBonus = GameData.lb22;
                lawPenalty = GameData.lp22;
                break;
            case 23:
                lawBonus = GameData.lb23;
                lawPenalty = GameData.lp23;
                break;
            case 24:
                lawBonus = GameData.lb24;
                lawPenalty = GameData.lp24;
                break;
            case 25:
                lawPenalty = GameData.lp25;
                break;
            case 26:
                lawBonus = GameData.lb26;
                break;
            case 27:
                lawBonus = GameData.lb27;
                lawPenalty = GameData.lp27;
                break;
            case 28:
                lawBonus = GameData.lb28;
                lawPenalty = GameData.lp28;
                break;
            case 29:
                lawBonus = GameData.lb29;
                lawPenalty = GameData.lp29;
                break;
        }
    }

    // This is called when a player adopts a law. When the law is applied in the controller or activity, it is drawn from the PlayerOperation class
    // to send those bonuses and penalties.
    public void AdoptLaw()
    {
        // The journal entry is written before the switch and for every law, including the ones
        // whose case does nothing, and it uses the same name text that GetName returns.
        News.AddOtherJournal(44, GetName(), 0);

        // Most cases only copy the rolled values into the matching numbered bonus and penalty
        // fields of PlayerOperation. Only laws 4, 6, 25 and 26 also change game state directly.
        // Adopting the same law again overwrites those fields with the same numbers.
        switch (lawNumber)
        {
            case 0:
                // Laws 0, 2, 3, 11, 17, 20, 22, 23, 24, 27, 28 and 29 copy both the bonus and the
                // penalty.
                Raiders.PlayerOperation.law0Bonus = lawBonus;
                Raiders.PlayerOperation.law0Penalty = lawPenalty;
                break;

            case 1:
                // Laws that carry only a bonus (1, 5, 7, 9, 12, 16, 18 and 21) copy just that
                // field, so any penalty left on the instance from an earlier roll has no effect
                // here.
                Raiders.PlayerOperation.law1Bonus = lawBonus;
                break;

            case 2:
                Raiders.PlayerOperation.law2Bonus = lawBonus;
                Raiders.PlayerOperation.law2Penalty = lawPenalty;
                break;

            case 3:
                Raiders.PlayerOperation.law3Bonus = lawBonus;
                Raiders.PlayerOperation.law3Penalty = lawPenalty;
                break;

            case 4:
                // The tax rate is set once, to 30, on each location that is captured at adoption
                // time; this code does not change a location captured later.
                foreach (Location loc in Lists.MainLocationList)
                {
                    if (loc.isCaptured == true)
                    {
                        loc.taxRate = 30f;
                    }
                }
                break;

            case 5:
                Raiders.PlayerOperation.law5Bonus = lawBonus;
                break;

            case 6:
                // A one-time reset of the first player base: its compromise chance drops to 0 and
                // its discovered flag is cleared. Later changes to either value are not undone by
                // the law.
                Lists.PlayerBaseList[0].chanceOfCompromise = 0;
                Lists.PlayerBaseList[0].hideoutLocationDiscovered = false;
                Raiders.PlayerOperation.law6Penalty = lawPenalty;
                break;

            case 7:
                Raiders.PlayerOperation.law7Bonus = lawBonus;
                break;

            case 8:
                // Laws 8, 14 and 19 carry only a penalty and copy just that field.
                Raiders.PlayerOperation.law8Penalty = lawPenalty;
                break;

            case 9:
                Raiders.PlayerOperation.law9Bonus = lawBonus;
                break;

            case 10:
                break;

            case 11:
                Raiders.PlayerOperation.law11Bonus = lawBonus;
                Raiders.PlayerOperation.law11Penalty = lawPenalty;
                break;

            case 12:
                Raiders.PlayerOperation.law12Bonus = lawBonus;
                break;

            case 13:
                break;

            case 14:
                Raiders.PlayerOperation.law14Penalty = lawPenalty;
                break;

            case 15:
                break;

            case 16:
                Raiders.PlayerOperation.law16Bonus = lawBonus;
                break;

            case 17:
                Raiders.PlayerOperation.law17Bonus = lawBonus;
                Raiders.PlayerOperation.law17Penalty = lawPenalty;
                break;

            case 18:
                Raiders.PlayerOperation.law18Bonus = lawBonus;
                break;

            case 19:
                Raiders.PlayerOperation.law19Penalty = lawPenalty;
                break;

            case 20:
                Raiders.PlayerOperation.law20Bonus = lawBonus;
                Raiders.PlayerOperation.law20Penalty = lawPenalty;
                break;

            case 21:
                Raiders.PlayerOperation.law21Bonus = lawBonus;
                break;

            case 22:
                Raiders.PlayerOperation.law22Bonus = lawBonus;
                Raiders.PlayerOperation.law22Penalty = lawPenalty;
                break;

            case 23:
                Raiders.PlayerOperation.law23Bonus = lawBonus;
                Raiders.PlayerOperation.law23Penalty = lawPenalty;
                break;

            case 24:
                Raiders.PlayerOperation.law24Bonus = lawBonus;
                Raiders.PlayerOperation.law24Penalty = lawPenalty;
                break;

            // Without a siege factory, only the penalty is stored and the siege recipe list is
            // left as it is.
            case 25:
                Raiders.PlayerOperation.law25Penalty = lawPenalty;

                // Rebuild siege machine recipes, keeping only the wall kit.
                if (Lists.PlayerBaseList[0].hasSiegeFactory == true) // Confirms that the player has a siege factory on the base.
                {
                    // Clear runs before Add, so the list ends with exactly one recipe, the wall
                    // kit, even when the law is adopted more than once.
                    Lists.SiegeMachineRecipes.Clear(); // Removes all recipes.

                    Recipe craftWallKit = new Recipe();
                    craftWallKit.InitializeRecipe(16, 160, 0);
                    Lists.SiegeMachineRecipes.Add(craftWallKit); // Adds the wall kit back to the factory.
                }
                break;

            case 26:
                // profitSharePercentage is taken straight from GameData.lp26 rather than from
                // lawPenalty, which CreateLaw never sets for law 26.
                Raiders.PlayerOperation.profitSharePercentage = GameData.lp26;
                Raiders.PlayerOperation.law26Bonus = lawBonus;
                break;

            case 27:
                Raiders.PlayerOperation.law27Bonus = lawBonus;
                Raiders.PlayerOperation.law27Penalty = lawPenalty;
                break;

            case 28:
                Raiders.PlayerOperation.law28Bonus = lawBonus;
                Raiders.PlayerOperation.law28Penalty = lawPenalty;
                break;

            case 29:
                Raiders.PlayerOperation.law29Bonus = lawBonus;
                Raiders.PlayerOperation.law29Penalty = lawPenalty;
                break;
        }
    }

    /// <summary>
    /// Also supplies the name that AdoptLaw writes to the journal. A lawNumber outside 0 to 29
    /// returns the empty string.
    /// </summary>
    public string GetName()
    {
        string returnValue = "";

        switch (lawNumber)
        {
            // Each case maps a lawNumber to the GameText name field with the same number, from
            // law0 to law29.
            case 0:
                returnValue = GameText.law0;
                break;

            case 1:
                returnValue = GameText.law1;
                break;

            case 2:
                returnValue = GameText.law2;
                break;

            case 3:
                returnValue = GameText.law3;
                break;

            case 4:
                returnValue = GameText.law4;
                break;

            case 5:
                returnValue = GameText.law5;
                break;

            case 6:
                returnValue = GameText.law6;
                break;

            case 7:
                returnValue = GameText.law7;
                break;

            case 8:
                returnValue = GameText.law8;
                break;

            case 9:
                returnValue = GameText.law9;
                break;

            case 10:
                returnValue = GameText.law10;
                break;

            case 11:
                returnValue = GameText.law11;
                break;

            case 12:
                returnValue = GameText.law12;
                break;

            case 13:
                returnValue = GameText.law13;
                break;

            case 14:
                returnValue = GameText.law14;
                break;

            case 15:
                returnValue = GameText.law15;
                break;

            case 16:
                returnValue = GameText.law16;
                break;

            case 17:
                returnValue = GameText.law17;
                break;

            case 18:
                returnValue = GameText.law18;
                break;

            case 19:
                returnValue = GameText.law19;
                break;

            case 20:
                returnValue = GameText.law20;
                break;

            case 21:
                returnValue = GameText.law21;
                break;

            case 22:
                returnValue = GameText.law22;
                break;

            case 23:
                returnValue = GameText.law23;
                break;

            case 24:
                returnValue = GameText.law24;
                break;

            case 25:
                returnValue = GameText.law25;
                break;

            case 26:
                returnValue = GameText.law26;
                break;

            case 27:
                returnValue = GameText.law27;
                break;

            case 28:
                returnValue = GameText.law28;
                break;

            case 29:
                returnValue = GameText.law29;
                break;
        }

        return returnValue;
    }

    /// <summary>
    /// Same lookup shape as GetName, reading the numbered lawDesc text for the law; an unmatched
    /// number returns the empty string.
    /// </summary>
    public string GetDescription()
    {
        string returnValue = "";

        switch (lawNumber)
        {
            case 0:
                returnValue = GameText.lawDesc0;
                break;

            case 1:
                returnValue = GameText.lawDesc1;
                break;

            case 2:
                returnValue = GameText.lawDesc2;
                break;

            case 3:
                returnValue = GameText.lawDesc3;
                break;

            case 4:
                returnValue = GameText.lawDesc4;
                break;

            case 5:
                returnValue = GameText.lawDesc5;
                break;

            case 6:
                returnValue = GameText.lawDesc6;
                break;

            case 7:
                returnValue = GameText.lawDesc7;
                break;

            case 8:
                returnValue = GameText.lawDesc8;
                break;

            case 9:
                returnValue = GameText.lawDesc9;
                break;

            case 10:
                returnValue = GameText.lawDesc10;
                break;

            case 11:
                returnValue = GameText.lawDesc11;
                break;

            case 12:
                returnValue = GameText.lawDesc12;
                break;

            case 13:
                returnValue = GameText.lawDesc13;
                break;

            case 14:
                returnValue = GameText.lawDesc14;
                break;

            case 15:
                returnValue = GameText.lawDesc15;
                break;

            case 16:
                returnValue = GameText.lawDesc16;
                break;

            case 17:
                returnValue = GameText.lawDesc17;
                break;

            case 18:
                returnValue = GameText.lawDesc18;
                break;

            case 19:
                returnValue = GameText.lawDesc19;
                break;

            case 20:
                returnValue = GameText.lawDesc20;
                break;

            case 21:
                returnValue = GameText.lawDesc21;
                break;

            case 22:
                returnValue = GameText.lawDesc22;
                break;

            case 23:
                returnValue = GameText.lawDesc23;
                break;

            case 24:
                returnValue = GameText.lawDesc24;
                break;

            case 25:
                returnValue = GameText.lawDesc25;
                break;

            case 26:
                returnValue = GameText.lawDesc26;
                break;

            case 27:
                returnValue = GameText.lawDesc27;
                break;

            case 28:
                returnValue = GameText.lawDesc28;
                break;

            case 29:
                returnValue = GameText.lawDesc29;
                break;
        }

        return returnValue;
    }

    /// <summary>
    /// Returns display text only, chosen by lawNumber; it is read from GameText and is separate
    /// from the numeric lawBonus field, so the two are not derived from each other. An unmatched
    /// number returns the empty string.
    /// </summary>
    public string GetBonusDescription()
    {
        string returnValue = "";

        switch (lawNumber)
        {
            case 0:
                returnValue = GameText.lawBonus0;
                break;

            case 1:
                returnValue = GameText.lawBonus1;
                break;

            case 2:
                returnValue = GameText.lawBonus2;
                break;

            case 3:
                returnValue = GameText.lawBonus3;
                break;

            case 4:
                returnValue = GameText.lawBonus4;
                break;

            case 5:
                returnValue = GameText.lawBonus5;
                break;

            case 6:
                returnValue = GameText.lawBonus6;
                break;

            case 7:
                returnValue = GameText.lawBonus7;
                break;

            case 8:
                returnValue = GameText.lawBonus8;
                break;

            case 9:
                returnValue = GameText.lawBonus9;
                break;

            case 10:
                returnValue = GameText.lawBonus10;
                break;

            case 11:
                returnValue = GameText.lawBonus11;
                break;

            case 12:
                returnValue = GameText.lawBonus12;
                break;

            case 13:
                returnValue = GameText.lawBonus13;
                break;

            case 14:
                returnValue = GameText.lawBonus14;
                break;

            case 15:
                returnValue = GameText.lawBonus15;
                break;

            case 16:
                returnValue = GameText.lawBonus16;
                break;

            case 17:
                returnValue = GameText.lawBonus17;
                break;

            case 18:
                returnValue = GameText.lawBonus18;
                break;

            case 19:
                returnValue = GameText.lawBonus19;
                break;

            case 20:
                returnValue = GameText.lawBonus20;
                break;

            case 21:
                returnValue = GameText.lawBonus21;
                break;

            case 22:
                returnValue = GameText.lawBonus22;
                break;

            case 23:
                returnValue = GameText.lawBonus23;
                break;

            case 24:
                returnValue = GameText.lawBonus24;
                break;

            case 25:
                returnValue = GameText.lawBonus25;
                break;

            case 26:
                returnValue = GameText.lawBonus26;
                break;

            case 27:
                returnValue = GameText.lawBonus27;
                break;

            case 28:
                returnValue = GameText.lawBonus28;
                break;

            case 29:
                returnValue = GameText.lawBonus29;
                break;
        }

        return returnValue;
    }
}
