/*
 * Turns numeric event codes into dated English messages and files them in shared, newest-first log
 * lists held by Lists. Each public Add method switches on its code, fills the chosen template with
 * the names and amounts it was given, and hands the text to one of two private helpers. AddString
 * stamps the current GameTime date, inserts the entry at the front of Lists.All and of the target
 * list, and then calls Lists.CullJournalLists. AddStringTransactions does the same for the
 * transaction list but leaves Lists.All alone. AddBreak puts a blank-line separator at the front
 * of the narrative lists, and every logged entry needs GameTime.instance to exist because each one
 * reads its date.
 */
using System.Collections.Generic;
using static Raiders;

/// <summary>
/// Holds no state of its own. All output goes into the static lists on Lists, so every caller reads
/// and writes the same logs.
/// </summary>
public static class News
{
    /// <summary>
    /// The single member has the explicit value 6. The Add methods take plain int codes, so passing
    /// it needs an (int) cast, and 6 then selects whichever case 6 the called method has.
    /// </summary>
    public enum Transactions { Counterfeit = 6 }

    /// <summary>
    /// Writes a world-event message to Lists.News, and through AddString also to Lists.All. _input
    /// picks the template and _string is the place, party or person spliced into it. The switch has
    /// no default, so a code with no case, such as 4, adds nothing. A null _string concatenates as
    /// empty text: code 0 with null gives "A  was destroyed by raiders." with a double space.
    /// </summary>
    public static void AddNews(int _input, int _amount, string _string = null, string _string2 = null)
    {
        switch (_input)
        {
            case 0:
                AddString(Lists.News, "A " + _string + " was destroyed by raiders.\n");
                break;
            case 1:
                AddString(Lists.News, _string + " was attacked by raiders.\n");
                break;
            case 2:
                AddString(Lists.News, _string + " was captured by raiders!\n");
                break;
            case 3:
                AddString(Lists.News, "A caravan was disbanded.\n");
                break;
            case 5:
                AddString(Lists.News, "The settlement of " + _string + " was razed.\n");
                break;
            case 6:
                AddString(Lists.News, "A " + _string + " was destroyed by raiders.\n");
                break;
            case 7:
                AddString(Lists.News, "The citadel has fallen! Raiders have captured the citadel!\n");
                break;
            case 8:
                AddString(Lists.News, _string + " location was retaken from raiders.\n");
                break;
            case 9:
                AddString(Lists.News, "Refugees are fleeing en masse from " + _string + ".\n");
                break;
            case 10:
                AddString(Lists.News, "A raider hideout was destroyed during battle.\n");
                break;
            case 11:
                AddString(Lists.News, "A raider party was destroyed during battle.\n");
                break;
            case 12:
                AddString(Lists.News, "A raider party was destroyed by a defending caravan.\n");
                break;
            case 13:
                AddString(Lists.News, "A raider-hunting party was destroyed during battle.\n");
                break;
            case 14:
                AddString(Lists.News, "The uprising in " + _string + " ended in victory.\n");
                break;
            case 15:
                AddString(Lists.News, "A uprising in " + _string + " ended in victory in defeat.\n");
                break;
            case 16:
                AddString(Lists.News, "A citadel stronghold was destroyed by raiders.\n");
                break;
            case 17:
                AddString(Lists.News, "Atrocity! A weapon of mass destruction was used by raiders.\n");
                break;
            case 18:
                AddString(Lists.News, "Alertness levels in the region have changed.\n");
                break;
            case 19:
                AddString(Lists.News, _string + " has been rebuilt.\n");
                break;
            case 20:
                AddString(Lists.News, _string + " is the new governor of the wasteland!\n");
                break;
            case 21:
                AddString(Lists.News, "A weapon of mass destruction was deployed.\n");
                break;
        }
    }

    /// <summary>
    /// Logs one raider's morale change to Lists.Journal. Codes 0 to 7 report losses, while 20 to
    /// 22, 50 to 52 and 60 to 61 report gains. _amount is printed as given, so the direction comes
    /// from the template and not from the number. Passing -3 to a loss code would read "lost -3
    /// morale".
    /// </summary>
    public static void AddMoraleJournal(int _input, string _name, int _amount)
    {
        switch (_input)
        {
            case 0:
                AddString(Lists.Journal, _name + " lost " + _amount + " morale from no pay.\n");
                break;
            case 1:
                AddString(Lists.Journal, _name + " lost " + _amount + " morale from no food.\n");
                break;
            case 2:
                AddString(Lists.Journal, _name + " lost " + _amount + " morale from comrade dying.\n");
                break;
            case 3:
                AddString(Lists.Journal, _name + " lost " + _amount + " morale from leader retreating.\n");
                break;
            case 4:
                AddString(Lists.Journal, _name + " lost " + _amount + " morale from removing blessed weapon.\n");
                break;
            case 5:
                AddString(Lists.Journal, _name + " lost " + _amount + " morale from removing blessed armor.\n");
                break;
            case 6:
                AddString(Lists.Journal, _name + " lost " + _amount + " morale from no water.\n");
                break;
            case 7:
                AddString(Lists.Journal, _name + " lost " + _amount + " morale from scavenging.\n");
                break;
            case 20:
                AddString(Lists.Journal, _name + " gained " + _amount + " after getting drunk.\n");
                break;
            case 21:
                // The percentage is read from PlayerOperation when this line runs and baked into
                // the string. Later changes to the rate leave entries already written unchanged.
                AddString(Lists.Journal, _name + " gained " + _amount + " morale from chips shared (" + PlayerOperation.profitSharePercentage  + "%)\n");
                break;
            case 22:
                AddString(Lists.Journal, _name + " gained " + _amount + " morale travelling on a mount.\n");
                break;
            case 50:
                AddString(Lists.Journal, _name + " gained " + _amount + " morale from jester.\n");
                break;
            case 51:
                AddString(Lists.Journal, _name + " gained " + _amount + " morale from brothel.\n");
                break;
            case 52:
                AddString(Lists.Journal, _name + " gained " + _amount + " morale from gambling.\n");
                break;
            case 60:
                AddString(Lists.Journal, _name + " gained " + _amount + " morale from camping lantern.\n");
                break;
            case 61:
                AddString(Lists.Journal, _name + " gained " + _amount + " morale from toothbrush.\n");
                break;
        }
    }

    /// <summary>
    /// Handles single-name journal events with an optional amount. The three overloads number their
    /// codes from 0 independently, so the same code means different things depending on the
    /// arguments. Two strings and no int bind to the (int, string, string) overload, and two
    /// strings plus an int bind to the four-argument one. Everything else binds here. The defaults
    /// let fixed-text codes such as 19 be called as AddOtherJournal(19).
    /// </summary>
    public static void AddOtherJournal(int _input, string _name = null, int _amount = 0)
    {
        switch (_input)
        {
            case 0:
                AddString(Lists.Journal, "A captured " + _name + " was put to work.\n");
                break;
            case 1:
                AddString(Lists.Journal, _name + " has been taken hostage.\n");
                break;
            case 2:
                AddString(Lists.Journal, "Destroyed a " + _name + ".\n");
                break;
            case 3:
                AddString(Lists.Journal, "Destroyed " + _name + ".\n");
                break;
            case 4:
                AddString(Lists.Journal, "Ruthlessly extorted " + _name + ".\n");
                break;
            case 5:
                AddString(Lists.Journal, "Captured a " + _name + ".\n");
                break;
            case 6:
                AddString(Lists.Journal, "Attacked " + _name + ".\n");
                break;
            case 7:
                AddString(Lists.Journal, "Captured the settlement of " + _name + ".\n");
                break;
            case 8:
                AddString(Lists.Journal, _name + " delivered " + _amount + " taxes to raiders.\n");
                break;
            case 9:
                AddString(Lists.Journal, _name + " ran away due to low morale.\n");
                break;
            case 10:
                AddString(Lists.Journal, _name + " was killed during battle.\n");
                break;
            case 11:
                AddString(Lists.Journal, _name + " was kicked out of organization.\n");
                break;
            case 12:
                // The amount leads the message with no unit. For example, 40 and "Outpost" give
                // "40 looted from Outpost.".
                AddString(Lists.Journal, _amount + " looted from " + _name + ".\n");
                break;
            case 13:
                AddString(Lists.Journal, _amount + " collected from captured " + _name + ".\n");
                break;
            case 14:
                AddString(Lists.Journal, _name + " was destroyed.\n");
                break;
            case 15:
                AddString(Lists.Journal, "Ransom for " + _name + " is now " + _amount + "\n");
                break;
            case 16:
                AddString(Lists.Journal, _name + " was sent into exile due to no room.\n");
                break;
            case 17:
                AddString(Lists.Journal, "A " + _name + " was constructed.\n");
                break;
            case 18:
                // The plus sign inside the literal is printed text, so an _amount of 150 yields
                // "Ransomed a hostage for + 150 chips.".
                AddString(Lists.Journal, "Ransomed a hostage for + " + _amount + " chips.\n");
                break;
            case 19:
                AddString(Lists.Journal, "Executed a hostage.\n");
                break;
            case 20:
                AddString(Lists.Journal, "Butchered a hostage for food.\n");
                break;
            case 21:
                AddString(Lists.Journal, "Butchered a worker for food.\n");
                break;
            case 22:
                AddString(Lists.Journal, "Butchered a prisoner for food.\n");
                break;
            case 23:
                AddString(Lists.Journal, "Butchered your raider, " + _name + " for food.\n");
                break;
            case 24:
                AddString(Lists.Journal, _name + " was pulled from the morgue and butchered.\n");
                break;
            case 25:
                AddString(Lists.Journal, _amount + " " + _name + " recovered after combat.\n");
                break;
            case 26:
                AddString(Lists.Journal, _name + " perished from dehydration.\n");
                break;
            case 27:
                AddString(Lists.Journal, _name + " perished from starvation.\n");
                break;
            case 28:
                AddString(Lists.Journal, _name + " was killed in a duel.\n");
                break;
            case 29:
                AddString(Lists.Journal, _name + "'s head was claimed.\n");
                break;
            case 30:
                AddString(Lists.Journal, _name + " was freed from the citadel.\n");
                break;
            case 31:
                AddString(Lists.Journal, _name + " was taken prisoner and sent to the citadel.\n");
                break;
            case 32:
                AddString(Lists.Journal, _name + " uprising has ended. It remains captured.\n");
                break;
            case 33:
                AddString(Lists.Journal, _name + " uprising has ended. It is now free again.\n");
                break;
            case 34:
                AddString(Lists.Journal, _name + " was summarily executed.\n");
                break;
            case 35:
                AddString(Lists.Journal, _name + " was killed in a sparring match.\n");
                break;
            case 36:
                AddString(Lists.Journal, "A work prisoner died due to brutal enslavement.\n");
                break;
            case 37:
                AddString(Lists.Journal, "A camel died due to being pushed too hard.\n");
                break;
            case 38:
                AddString(Lists.Journal, "Special cargo found: " + _name + "!\n");
                break;
            case 39:
                AddString(Lists.Journal, "Freed a hostage.\n");
                break;
            case 40:
                AddString(Lists.Journal, _name + " escaped from the citadel.\n");
                break;
            case 41:
                AddString(Lists.Journal, "Razed " + _name + ".\n");
                break;
            case 42:
                // The amount comes before the item name: 12 and "scrap" give "Scavengers brought
                // 12 scrap from debris.".
                AddString(Lists.Journal, "Scavengers brought " + _amount + " " + _name + " from debris.\n");
                break;
            case 43:
                AddString(Lists.Journal, _name + " is now leader of the organization.\n");
                break;
            case 44:
                AddString(Lists.Journal, _name + " has been adopted as law.\n");
                break;
            case 45:
                AddString(Lists.Journal, _name + " was deployed, causing much death.\n");
                break;
            case 46:
                AddString(Lists.Journal, _name + " gained " + _amount + " experience.\n");
                break;
            case 47:
                AddString(Lists.Journal, _name + " is now level " + _amount + ".\n");
                break;
            case 48:
                AddString(Lists.Journal, "Successfully bribed an enemy party with " + _amount + " chips.\n");
                break;
            case 49:
                AddString(Lists.Journal, "Successfully threatened an enemy party.\n");
                break;
            case 50:
                AddString(Lists.Journal, _name + " challenged an enemy leader to combat.\n");
                break;
            case 51:
                AddString(Lists.Journal, _name + " is healed now of all injuries.\n");
                break;
            case 52:
                AddString(Lists.Journal, _name + " is healed now of all sickness.\n");
                break;
            case 53:
                AddString(Lists.Journal, "Lost " + _amount + " chips to organizational graft.\n");
                break;
            case 54:
                AddString(Lists.Journal, "A raider was killed in a sparring match.\n");
                break;
            case 55:
                AddString(Lists.Journal, "Lost " + _name + " after unsuccessful defense.\n");
                break;
            case 56:
                AddString(Lists.Journal, _amount + " won from " + _name + ".\n");
                break;
            case 57:
                AddString(Lists.Journal, _amount + " lost from " + _name + ".\n");
                break;
            case 58:
                AddString(Lists.Journal, _name + " was added as a defector.\n");
                break;
            case 59:
                AddString(Lists.Journal, _name + " was surrendered.\n");
                break;
            case 60:
                // Codes 60 and 61 share one template. The outcome wording comes entirely from
                // _name.
                AddString(Lists.Journal, "The battle ended in " + _name + ".\n");
                break;
            case 61:
                AddString(Lists.Journal, "The battle ended in " + _name + ".\n");
                break;
            case 62:
                AddString(Lists.Journal, "Took " + _name + "'s chips after death.\n");
                break;
            case 63:
                AddString(Lists.Journal, "Successfully captured the citadel! It's ours!\n");
                break;
            case 64:
                AddString(Lists.Journal, "Successfully declared self governor of the wasteland.\n");
                break;
            case 65:
                AddString(Lists.Journal, _name + " was deployed against us!\n");
                break;
            case 66:
                AddString(Lists.Journal, "A siege machine was used against us!\n");
                break;
            case 67:
                AddString(Lists.Journal, _name + " was killed by own trap.\n");
                break;
            case 68:
                AddString(Lists.Journal, _amount + " looted from the wasteland.\n");
                break;
            case 69:
                AddString(Lists.Journal, _amount + " lost from an event.\n");
                break;
            case 70:
                AddString(Lists.Journal, _name + " is clear now of all diseases.\n");
                break;
            case 71:
                AddString(Lists.Journal, "Organization name changed to " + _name + ".\n");
                break;
        }
    }

    /// <summary>
    /// Health journal entries that need a person and a condition name, with _name2 as the sickness
    /// or injury label. _amount is a duration in hours for the temporary codes 0 and 2, and codes 1
    /// and 3 ignore it. For example, code 2 with "Vex", "broken arm" and 6 gives "Vex is injured
    /// (broken arm) for 6 hour(s).".
    /// </summary>
    public static void AddOtherJournal(int _input, string _name, string _name2, int _amount)
    {
        switch (_input)
        {
            case 0:
                AddString(Lists.Journal, _name + " is sick with " + _name2 + " for " + _amount + " hour(s).\n");
                break;
            case 1:
                AddString(Lists.Journal, _name + " is diseased with " + _name2 + ".\n");
                break;
            case 2:
                AddString(Lists.Journal, _name + " is injured (" + _name2 + ") for " + _amount + " hour(s).\n");
                break;
            case 3:
                AddString(Lists.Journal, _name + " now has a permanent injury (" + _name2 + ").\n");
                break;
        }
    }

    /// <summary>
    /// Two-name journal entries about relocations, freed prisoners and escapes. Codes 2 and 4 read
    /// only _name, so _name2 may be null for them. For codes 0, 1 and 3 a null _name2 prints as
    /// nothing, giving text like "relocated to .".
    /// </summary>
    public static void AddOtherJournal(int _input, string _name, string _name2)
    {
        switch (_input)
        {
            case 0:
                AddString(Lists.Journal, _name + " relocated to " + _name2 + ".\n");
                break;
            case 1:
                AddString(Lists.Journal, "Freed prisoner " + _name + " reported to " + _name2 + ".\n");
                break;
            case 2:
                AddString(Lists.Journal, "Freed prisoner " + _name + " wandered off into the desert.\n");
                break;
            case 3:
                AddString(Lists.Journal, _name + " escaped from The Citadel and is back at  " + _name2 + ".\n");
                break;
            case 4:
                AddString(Lists.Journal, _name + " escaped from The Citadel and is back in your party.\n");
                break;
        }
    }

    /// <summary>
    /// Logs consumption to Lists.Journal, and _name changes meaning with the code. Code 0 takes a
    /// resource name and reports a daily total, while codes 1 and 2 take a raider's name and report
    /// that raider's ration of water or meat.
    /// </summary>
    public static void AddResourcesConsumedJournal(int _input, string _name, int _amount)
    {
        switch (_input)
        {
            case 0:
                AddString(Lists.Journal, _amount + " " + _name + " was consumed during the day.\n");
                break;
            case 1:
                AddString(Lists.Journal, _name + " was thirsty and consumed " + _amount + " water.\n");
                break;
            case 2:
                AddString(Lists.Journal, _name + " was hungry and consumed " + _amount + " meat.\n");
                break;
        }
    }

    /// <summary>
    /// Spy reports are dropped unless PlayerOperation.hasSpy is true at the moment of the call.
    /// Nothing is queued, so events logged while the flag is false never appear later.
    /// </summary>
    public static void AddSpyNews(int _input, int _amount, string _string, string _string2 = null)
    {
        if (!PlayerOperation.hasSpy)
        {
            return;
        }

        switch (_input)
        {
            case 0:
                AddString(Lists.Spy, "Caravan loaded " + _string + " from " + _string2 + ".\n");
                break;
            case 1:
                // Amount and item share the parentheses. An _amount of 20 with "water" and "Oasis"
                // gives "Caravan unloaded (20 water) to Oasis.".
                AddString(Lists.Spy, "Caravan unloaded (" + _amount + " " + _string + ") to " + _string2 + ".\n");
                break;
            case 2:
                AddString(Lists.Spy, _string + " collected (" + _amount + ") taxes from citizens.\n");
                break;
            case 3:
                AddString(Lists.Spy, _string2 + " produced (" + _amount + ") " + _string + ".\n");
                break;
            case 4:
                AddString(Lists.Spy, "A carvan carrying " + _string + " has left " + _string2 + ".\n");
                break;
            case 5:
                AddString(Lists.Spy, "A raider party has unloaded (" + _amount + ") " + _string + " to " + _string2 + ".\n");
                break;
            case 6:
                // Codes 6 to 12 write to Lists.News rather than Lists.Spy, yet they are still
                // gated by the spy check above. Every code here also lands in Lists.All through
                // AddString.
                AddString(Lists.News, "Unit added to garrison of " + _string + " (" + _amount + ")\n");
                break;
            case 7:
                AddString(Lists.News, _string + " has new recruits for hire (" + _amount + ")\n");
                break;
            case 8:
                AddString(Lists.News, "A " + _string + " has been added to " + _string2 +  ".\n");
                break;
            case 9:
                AddString(Lists.News, "New caravan commissioned at " + _string +  ".\n");
                break;
            case 10:
                AddString(Lists.News, "A new mercenary party has been hired by " + _string +  ".\n");
                break;
            case 11:
                AddString(Lists.News, "A new regulator party has been hired by  " + _string +  ".\n");
                break;
            case 12:
                AddString(Lists.News, _string + " has new tribals for hire (" + _amount + ")\n");
                break;
        }
    }

    /// <summary>
    /// Records a money movement in Lists.Transactions only, and unlike the other loggers its
    /// entries are not copied into Lists.All. Codes below 50 mostly describe income, 50 to 55
    /// describe spending, and 100 and 101 describe the daily profit split. _amount is printed
    /// exactly as passed.
    /// </summary>
    public static void AddTransactions(int _input, int _amount, string _item = null)
    {
        // A zero amount writes nothing, so zero-value events leave no line. Negative amounts are
        // not filtered and print with their minus sign.
        if (_amount == 0)
        {
            return;
        }
        switch (_input)
        {
            case 0:
                // Transaction texts carry no trailing newline, unlike the narrative entries passed
                // to AddString, so any line separation depends on how the list is displayed.
                AddStringTransactions(Lists.Transactions, "Looted " + _amount + " from " + _item);
                break;
            case 1:
                AddStringTransactions(Lists.Transactions, "Sold " + _item + " for " + _amount);
                break;
            case 2:
                AddStringTransactions(Lists.Transactions, "Ransomed " + _item + " for " + _amount);
                break;
            case 3:
                AddStringTransactions(Lists.Transactions, "Collected " + _amount + " from " + _item);
                break;
            case 4:
                AddStringTransactions(Lists.Transactions, "Extorted " + _amount + " from " + _item);
                break;
            case 5:
                // Appends the current value of GameText.law9 in brackets. Code 6 below appends
                // GameText.building the same way.
                AddStringTransactions(Lists.Transactions, "Extorted " + _amount + " from " + _item + " (" + GameText.law9 + ")");
                break;
            case 6:
                AddStringTransactions(Lists.Transactions, "Earned " + _amount + " from " + _item + " (" + GameText.building + ")");
                break;
            case 7:
                AddStringTransactions(Lists.Transactions, "Won " + _amount + " from " + _item);
                break;
            case 8:
                AddStringTransactions(Lists.Transactions, "Lost " + _amount + " from " + _item);
                break;
            case 9:
                AddStringTransactions(Lists.Transactions, "Gained " + _amount + " from " + _item + "'s stash after death.");
                break;
            case 10:
                AddStringTransactions(Lists.Transactions, "Gained " + _amount + " from a wasteland event.");
                break;
            case 11:
                AddStringTransactions(Lists.Transactions, "Lost " + _amount + " from a wasteland event.");
                break;
            case 50:
                AddStringTransactions(Lists.Transactions, "Bought " + _item + " for " + _amount);
                break;
            case 51:
                AddStringTransactions(Lists.Transactions, "Lost " + _amount + " from graft");
                break;
            case 52:
                AddStringTransactions(Lists.Transactions, "Lost " + _amount + " from bribing " + _item);
                break;
            case 53:
                AddStringTransactions(Lists.Transactions, "Hired " + _item + " for " + _amount);
                break;
            case 54:
                AddStringTransactions(Lists.Transactions, "Bought a tradesman for " + _amount);
                break;
            case 55:
                AddStringTransactions(Lists.Transactions, "Spent " + _amount);
                break;
            case 100:
                // Only the percentage is read here. The shared total for this code, and the
                // remainder logged through code 101, are computed by the caller and printed as
                // passed.
                AddStringTransactions(Lists.Transactions, "Shared a daily total of " + _amount + " with raiders (" + PlayerOperation.profitSharePercentage + "%)");
                break;
            case 101:
                AddStringTransactions(Lists.Transactions, "Amount to organization after share was " + _amount);
                break;
        }
    }

    /// <summary>
    /// Inserts a blank-line separator at the front of each narrative list that already has entries.
    /// Because entries are inserted at index 0, the separator sits between everything logged before
    /// the call and everything logged after it. Empty lists are skipped so a log never starts with
    /// a gap. Two calls with nothing logged between them add two separators, since only emptiness
    /// is checked. Lists.Transactions is left untouched, and the separator is an ordinary list
    /// item.
    /// </summary>
    public static void AddBreak()
    {
        if (Lists.All.Count != 0)
        {
            Lists.All.Insert(0, "\n\n");
        }
        if (Lists.Journal.Count != 0)
        {
            Lists.Journal.Insert(0, "\n\n");
        }
        if (Lists.News.Count != 0)
        {
            Lists.News.Insert(0, "\n\n");
        }
        if (Lists.Spy.Count != 0)
        {
            Lists.Spy.Insert(0, "\n\n");
        }
    }

    /// <summary>
    /// Prefixes the text with the game date and inserts the same string at index 0 of both
    /// Lists.All and the target list, keeping both newest-first. If GetMonthLabel returns "Mar"
    /// with day 4 and year 12, "A caravan was disbanded.\n" becomes "Mar 4, 12 - A caravan was
    /// disbanded.\n". Passing Lists.All as _list would add the entry to it twice, and the callers
    /// here pass only News, Journal or Spy.
    /// </summary>
    private static void AddString(List<string> _list, string _string)
    {
        // Reads GameTime.instance before touching any list. If the instance is null, the exception
        // is thrown here and no list is changed.
        string _add = GameTime.instance.GetMonthLabel() + " " + GameTime.instance.day + ", " + GameTime.instance.year + " - " + _string;
        Lists.All.Insert(0, _add);
        _list.Insert(0, _add);
        // Runs after both inserts on every logged entry, so Lists.CullJournalLists always sees the
        // new entry already in place.
        Lists.CullJournalLists();
    }

    /// <summary>
    /// Uses the same dated format as AddString but writes only to the given list, which keeps
    /// transactions out of Lists.All. It still calls Lists.CullJournalLists after the insert.
    /// </summary>
    private static void AddStringTransactions(List<string> _list, string _string)
    {
        string _add = GameTime.instance.GetMonthLabel() + " " + GameTime.instance.day + ", " + GameTime.instance.year + " - " + _string;
        _list.Insert(0, _add);
        Lists.CullJournalLists();
    }
}
