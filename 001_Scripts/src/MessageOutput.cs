/*
 * Supplies dialogue and loot text for encounters. Each Get method returns a quoted line chosen by
 * an input code, a flag, or game state read from Raiders; some lines splice in the authority name
 * from GameText. The coded lookups return an empty string for unlisted codes. Each Store method
 * formats an amount or a name into a static field, which keeps that text until the next call
 * overwrites it. CheckSameHat compares the first helmet of two units.
 */
#region

using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

#endregion

public static class MessageOutput {
    //output messages based on the game situation...

    public static string lootedChipsMessage;
    /// <summary>
    /// Each looted field stays null until its Store method first runs, and afterwards holds only
    /// the latest message.
    /// </summary>
    public static string lootedWaterMessage;
    public static string lootedBeerMessage;
    public static string lootedMeatMessage;
    public static string lootedAmmoMessage;
    public static string lootedHeadMessage;
    public static string lootedTreasureMessage;
    public static string lootedBannerMessage;
    public static string craftingSuccessMessage;

    /// <summary>
    /// Any positive _fear yields "All right. We are listening." because the second check replaces
    /// the acceptance line. Zero or a negative value yields the refusal. Example: _fear 3 gives the
    /// listening line, and _fear 0 gives the refusal.
    /// </summary>
    public static string GetDemandDialogue(int _fear) {
        var input = "";
        if (_fear > 0) {
            input = "\"We...we accept your demands.\"";
        } else {
            input = "\"No. You'll get nothing more from us.\"";
        }

        if (_fear > 0) {
            input = "\"All right. We are listening.\"";
        }

        return input;
    }

    /// <summary>
    /// Code 0 gives the buy prompt and 1 the sell prompt, each ending in a newline; any other value
    /// returns an empty string.
    /// </summary>
    public static string GetMarketDialogue(int _input) {
        var outputString = "";

        if (_input == 0) {
            outputString = "\"You want to buy? We're listening.\"\n";
        }

        if (_input == 1) {
            outputString = "\"All right, let's see what you have to sell.\"\n";
        }

        return outputString;
    }

    /// <summary>
    /// Codes are grouped in ranges as the section comments mark, and each code matches at most one
    /// branch. Codes with no branch, such as 2, 9 or 203, return an empty string.
    /// </summary>
    public static string GetLocationGreetingDialogue(int _input) {
        var dialogue = "";

        //Neutral

        if (_input == 0) {
            dialogue = "\"Welcome. We run a harmless and peaceful operation here. Please don't hurt us.\"";
        }

        if (_input == 1) {
            dialogue = "\"Welcome to our settlement. We don't want any trouble now.\"";
        }

        //Neutral/Friendly

        if (_input == 5) {
            dialogue = "\"Outsiders no fuck with us, please. Come trade.\"";
        }

        if (_input == 6) {
            dialogue = "\"You piss-drinking raiders aren't welcome here. Get lost or die.\"";
        }

        //Neutral Faction Specialty

        if (_input == 7) {
            dialogue = "\"Yep. We're slavers. Do you wish to purchase some workers or what?\"";
        }

        if (_input == 8) {
            dialogue = "\"You want some beautiful weapons? We got 'em right here.\"";
        }

        //Hostile 
        if (_input == 100) {
            dialogue = "\"Greetings shitheads. We've come in force to take this location back.\"";
        }

        if (_input == 101) {
            dialogue = "\"Hey there. Mind if we go ahead and destroy your little hideout here?\"";
        }

        if (_input == 102) {
            dialogue = "\"So. What could possibly bring you here to our hideout today?\"";
        }

        // Hostile Faction Specialty 
        if (_input == 103) {
            // The authority name is read from GameText at call time, so the line follows its
            // current value.
            dialogue = "\"By mandate of the " + GameText.newGovernmentalAuthority + " we have come to take this location back.\"";
        }

        if (_input == 104) {
            dialogue = "\"By mandate of the " + GameText.newGovernmentalAuthority + " we have come to pacify this rat's nest.\"";
        }

        //Friendly
        if (_input == 200) {
            dialogue = "\"Welcome back. Let's hope the pickings were rich this time.\"";
        }

        if (_input == 201) {
            dialogue = "\"Welcome. This location is under your command and these shitheads work for you now.\"";
        }

        if (_input == 202) {
            dialogue = "\"The uprising has been successfully quelled.\"";
        }

        //Enemy of the State 

        if (_input == 300) {
            dialogue = "\"You've caused us so much pain. Please don't hurt us anymore...\"";
        }

        //Allies

        if (_input == 400) {
            dialogue = "\"We've heard of you. You're welcome here, but don't cause any trouble...\"";
        }

        if (_input == 401) {
            dialogue = "\"We'll no longer sell you weapons or ammo, but you can still come in...\"";
        }

        if (_input == 402) {
            dialogue = "\"Our gates are now closed to your kind, you shithead raider scum...\"";
        }

        if (_input == 500) {
            dialogue = "\"Hey! Nice hat.\"";
        }

        if (_input == 501) {
            // This is narration rather than speech, so it has no quotation marks.
            dialogue = "No one comes to greet you.";
        }

        return dialogue;
    }

    /// <summary>
    /// The checks run in order and each match overwrites the last, so the governor line outranks
    /// infamy, and infamy 5 outranks any level of 2 or more. Example: infamyLevel 3 gives the plea,
    /// and level 5 while governor gives the governor line. Level 6 also gives the plea, because the
    /// defiant line needs exactly 5.
    /// </summary>
    public static string GetCaravanGreetingDialogue() {
        var input = "";

        input = "\"Greetings fellow travellers. How can we help you?\"";

        if (Raiders.WastelandVigilance.infamyLevel >= 2) {
            input = "\"Please. We know who you are. Don't hurt us.\"";
        }

        if (Raiders.WastelandVigilance.infamyLevel == 5) {
            input = "\"We will stand against you You cannot beat us!\"";
        }

        if (Raiders.PlayerOperation.isGovernor) {
            input = "\"Hello Gov'nor. It's a fine day today in the wasteland.\"";
        }

        return input;
    }

    public static string GetRefugeeDialogue() {
        var dialogue = "\"These fools are ripe for the picking. Shall we cut them down?\"";

        return dialogue;
    }

    /// <summary>
    /// False gives the confrontation line, and true gives the line telling the player to leave.
    /// </summary>
    public static string GetRegulatorGreetingDialogue(bool _retreat) {
        var input = "";
        if (!_retreat) {
            input = "\"It's all over, lawbreaker! Your spree is at an end.\"";
        } else {
            input = "\"Yeah, yeah. We promised we wouldn't bother you assholes for now. Get out of here.\"";
        }

        return input;
    }

    public static string GetRaiderGreetingDialogue() {
        return "\"Hail, fellow dog brothers. How goes the raiding today?\"";
    }

    public static string GetExpeditionaryGreetingDialogue() {
        return "\"By authority vested on us by the " + GameText.newGovernmentalAuthority + ", prepare to be destroyed!\"";
    }

    public static string GetRaiderHostileDialogue() {
        return "\"You! Prepare to die, you slimey, motherfucking shit-sacks!\"";
    }

    public static string GetCombatAftermathDialogue(bool _won) {
        var input = "";
        if (_won) {
            input = "\"We have defeated these shit-heads. Your orders?\"";
        } else {
            input = "\"We lost that one. Shit.\"";
        }

        return input;
    }

    public static string GetCombatAftermathDialogueDuel() {
        return "\"You have defeated your opponent, abiding by the ancient laws of combat.\"";
    }

    public static string GetThreatenDialogue() {
        return "\"All, right, bring it on. Let's hear this threat of yours...\"";
    }

    public static string GetDuelDialogue() {
        return "\"A duel between our leaders. If you win, we leave you alone.\"";
    }

    public static string GetBribeDialogue() {
        return "\"Sure. We can be persuaded to leave you alone...";
    }

    /// <summary>
    /// True gives the scout's report line, and false gives the line saying a trained scout is
    /// needed.
    /// </summary>
    public static string GetScoutDialogue(bool _scout) {
        var input = "";

        if (_scout) {
            input = "Scout: \"This is what I can see of their forces.\"";
        } else {
            input = "\"We need a trained scout that can get close enough to see their forces.\"";
        }

        return input;
    }

    /// <summary>
    /// The n0 format adds group separators and no decimals according to the current culture, so
    /// 12345 becomes 12,345 under an English culture. Arena winnings replace the looted wording.
    /// </summary>
    public static void StoreLootedChipsMessage(bool _arena, int _amount) {
        lootedChipsMessage = "Your party looted " + _amount.ToString("n0") + " chips";
        if (_arena) {
            lootedChipsMessage = "You won " + _amount.ToString("n0") + " chips";
        }
    }

    /// <summary>
    /// Unlike the chips message, the amount is concatenated unformatted, so 12345 stays 12345.
    /// </summary>
    public static void StoreLootedWaterMessage(int _amount) {
        lootedWaterMessage = "Your party recovered " + _amount + " water";
    }

    public static void StoreLootedBeerMessage(int _amount) {
        lootedBeerMessage = "Your party recovered " + _amount + " beer";
    }

    public static void StoreLootedMeatMessage(int _amount) {
        lootedMeatMessage = "Your party recovered " + _amount + " meat";
    }

    public static void StoreLootedAmmoMessage(int _amount) {
        lootedAmmoMessage = "Your party recovered " + _amount + " ammo";
    }

    public static void StoreLootedHeadMessage(string _name) {
        lootedHeadMessage = "Head claimed (" + _name + ")";
    }

    public static void StoreLootedTreasureMessage(string _name) {
        lootedTreasureMessage = "Treasure";
    }

    public static void StoreLootedBannerMessage(string _name) {
        lootedBannerMessage = "Totem (" + _name + ")";
    }

    //check for same hat
    public static bool CheckSameHat(Unit _player, Unit _enemy) {
        // Only the first helmet of each unit is compared, by itemNumber. Both numbers default to
        // 0, so a unit without a helmet does not throw. The final check forces false when either
        // unit has no helmet; otherwise two bare heads, both 0, would match. Example: player item
        // 12 and enemy item 12 give true, while player item 12 and an enemy with no helmet give
        // false.
        var facesHats = false;
        var enemyHatNumber = 0;
        var playerHatNumber = 0;

        if (_player.HelmetEquipped.Count != 0) {
            playerHatNumber = _player.HelmetEquipped[0].itemNumber;
        }

        if (_enemy.HelmetEquipped.Count != 0) {
            enemyHatNumber = _enemy.HelmetEquipped[0].itemNumber;
        }

        if (enemyHatNumber == playerHatNumber) {
            facesHats = true;
        }

        if (_player.HelmetEquipped.Count <= 0 || _enemy.HelmetEquipped.Count <= 0) {
            facesHats = false;
        }

        return facesHats;
    }
}
