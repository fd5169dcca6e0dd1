/*
 * Builds the end-of-game score breakdown and a narrative summary from the counters held in
 * PlayerOperation, WastelandVigilance, Lists, GameTime and MiscGameData. CalculateScore rebuilds
 * finalScore and finalScoreBlurb by adding fixed points per category and appending one formatted
 * line for each. GenerateCharacterStory rebuilds characterStory by choosing one tiered sentence
 * per category from the helper methods below, using thresholds on the same counters. The two
 * methods write separate fields and only read the shared counters, so either can run first. Both
 * read Lists.PlayerBaseList[0], so at least one player base must exist when they are called.
 */
using static Raiders;

public static class GameOverScore
{
	/// <summary>
	/// Running total, reset to zero at the start of every CalculateScore call.
	/// </summary>
	public static int finalScore;
	/// <summary>
	/// Human-readable breakdown of finalScore, rebuilt alongside it.
	/// </summary>
	public static string finalScoreBlurb;
	/// <summary>
	/// Narrative text, rebuilt from an empty string by GenerateCharacterStory.
	/// </summary>
	public static string characterStory;
	public static bool succeededQuest;
	
	public static void CalculateScore()
	{
		// Resetting here keeps repeated calls from adding onto a previous result.
		finalScore = 0;
		finalScoreBlurb = "";
		
		// The governor and expedition bonuses only get a line when earned; every later category is
		// always printed, even when it is zero.
		if (PlayerOperation.isGovernor == true)
		{
            finalScoreBlurb = finalScoreBlurb + GameText.governorship + ": 20,000\n"; //20000 for being governor
            finalScore = finalScore + 20000;
		}
		
		if (WastelandVigilance.expeditionDefeated == true)
		{
            finalScoreBlurb = finalScoreBlurb + GameText.beatExpedition + ": 20,000\n"; //20000 for beating expedition
            finalScore = finalScore + 20000;
		}
		
		// Chips count one point each. "n0" formats with group separators and no decimals, so
		// 123456 chips shows as 123,456 under a culture that uses commas.
		finalScoreBlurb = finalScoreBlurb + "\n" + GameText.chips + ": " + PlayerOperation.chips.ToString("n0"); //1 point per each chip 
        finalScore = finalScore + PlayerOperation.chips;
		
		// Only locations flagged as captured in the main list count toward the bonus.
		int locationsCapturedCount = 0;
		foreach (Location location in Lists.MainLocationList)
		{
			if (location.isCaptured == true)
			{
				locationsCapturedCount = locationsCapturedCount + 1;
			}
		}
        // The blurb shows the points earned, not the raw count: 3 captured locations display as
        // 3,000.
        finalScoreBlurb = finalScoreBlurb + "\n\n" + GameText.locationsCaptured + ": " + (locationsCapturedCount * 1000).ToString("n0"); //1000 pts per captured location
        finalScore = finalScore + (locationsCapturedCount * 1000);
		
        finalScoreBlurb = finalScoreBlurb + "\n\n" + GameText.caravansDestroyed + ": " + (PlayerOperation.caravansDestroyed * 100).ToString("n0"); //100 pts per caravan destroyed
        finalScore = finalScore + (PlayerOperation.caravansDestroyed * 100);
		
        finalScoreBlurb = finalScoreBlurb + "\n" + GameText.mercenariesDestroyed + ": " + (PlayerOperation.mercenaryPartiesDestroyed * 100).ToString("n0"); //100 pts per mercenary party destroyed
        finalScore = finalScore + (PlayerOperation.mercenaryPartiesDestroyed * 100);
        
		finalScoreBlurb = finalScoreBlurb + "\n" + GameText.regulatorsDestroyed + ": " + (PlayerOperation.regulatorPartiesDestroyed * 100).ToString("n0"); //100 pts per regulator party destroyed
        finalScore = finalScore + (PlayerOperation.regulatorPartiesDestroyed * 100);
        
		finalScoreBlurb = finalScoreBlurb + "\n" + GameText.raidersDestroyed + ": " + (PlayerOperation.raiderPartiesDestroyed * 100).ToString("n0"); //100 pts per raider party destroyed
        finalScore = finalScore + (PlayerOperation.raiderPartiesDestroyed * 100);
		
        finalScoreBlurb = finalScoreBlurb + "\n\n" + GameText.duelsWon + ": " + (PlayerOperation.duelsWon * 1000).ToString("n0"); //1000 pts per duel won
        finalScore = finalScore + (PlayerOperation.duelsWon * 1000);
		
        // Hostages and trades are pooled into one line, so 2 hostages plus 1 trade gives (2 + 1) *
        // 1000 = 3,000.
        finalScoreBlurb = finalScoreBlurb + "\n" + GameText.peopleCaptured + ": " + (((PlayerOperation.hostagesCaptured + PlayerOperation.tradesCaptured) * 1000)).ToString("n0"); //1000 pts per people captured
        finalScore = finalScore + ((PlayerOperation.hostagesCaptured + PlayerOperation.tradesCaptured) * 1000);

        // Only the first player base's buildings are counted, at 100 each.
        finalScoreBlurb = finalScoreBlurb + "\n\n" + GameText.hideoutBuildings + ": " + (Lists.PlayerBaseList[0].BuildingsConstructed.Count * 100).ToString("n0"); //100 pts for each building
        finalScore = finalScore + (Lists.PlayerBaseList[0].BuildingsConstructed.Count * 100);

        // Example: governor (20,000) plus 5,000 chips plus 2 captured locations (2,000) gives a
        // final score of 27,000.
        finalScoreBlurb = finalScoreBlurb + "\n\nFinal Score: " + finalScore.ToString("n0");
	}
	
	public static void GenerateCharacterStory()
	{
		characterStory = "";

		// Each category's tiers cover every value exactly once, so one sentence is added per
		// category. For example, 50,000 chips falls in the 20,000 to 99,999 band and picks
		// Chips(1).
		if (PlayerOperation.chips < 20000) //chips
		{
			characterStory = characterStory + Chips(0);
		}
			
		if (PlayerOperation.chips >= 20000 && PlayerOperation.chips < 100000)
		{
			characterStory = characterStory + Chips(1);
		}
		
		if (PlayerOperation.chips >= 100000)
		{
			characterStory = characterStory + Chips(2);
		}
			
		// Treasure tiers are none, 1 to 4, and 5 or more items in the treasure room.
		if (Lists.TreasureRoom.Count == 0) //number of treasures
		{
			characterStory = characterStory + Treasure(0);
		}
		
		if (Lists.TreasureRoom.Count > 0 && Lists.TreasureRoom.Count < 5)
		{
			characterStory = characterStory + Treasure(1);
		}
		
		if (Lists.TreasureRoom.Count >= 5)
		{
			characterStory = characterStory + Treasure(2);
		}
		
		// Duel tiers are none, 1 to 19, and 20 or more wins.
		if (PlayerOperation.duelsWon == 0) //duels won
		{
			characterStory = characterStory + Duels(0);
		}
		
		if (PlayerOperation.duelsWon > 0 && PlayerOperation.duelsWon < 20)
		{
			characterStory = characterStory + Duels(1);
		}
		
		if (PlayerOperation.duelsWon >= 20)
		{
			characterStory = characterStory + Duels(2);
		}

        // The hideout has only two tiers, split at 5 constructed buildings.
        if (Lists.PlayerBaseList[0].BuildingsConstructed.Count < 5) //hideout
		{
			characterStory = characterStory + Hideout(0);
		}
		
		if (Lists.PlayerBaseList[0].BuildingsConstructed.Count >= 5)
		{
			characterStory = characterStory + Hideout(1);
		}
		
        // The peaceful-early case also needs the current year to equal the start year. With no
        // violence, a month below 3 and a later year, none of the three branches matches and no
        // morality sentence is added.
        if (GameTime.instance.month < 3 && GameTime.instance.year == GameTime.instance.startYear && PlayerOperation.locationsAttacked == 0 && PlayerOperation.caravansDestroyed == 0 &&
            PlayerOperation.hostagesCaptured == 0 && PlayerOperation.tradesCaptured == 0 && PlayerOperation.mercenaryPartiesDestroyed + PlayerOperation.regulatorPartiesDestroyed == 0 &&
            PlayerOperation.atrocitiesCommitted == 0 && PlayerOperation.capturedLocations == 0) //if player did nothing violent for the first 3 months or so
		{
			characterStory = characterStory + PeaceOrViolence(0);
		}

        // This test is the exact negation of the no-violence checks used in the other two
        // branches, so it never fires together with them.
        if (PlayerOperation.locationsAttacked != 0 || PlayerOperation.caravansDestroyed != 0 || PlayerOperation.hostagesCaptured != 0 || PlayerOperation.tradesCaptured != 0 ||
            PlayerOperation.mercenaryPartiesDestroyed + PlayerOperation.regulatorPartiesDestroyed != 0 || PlayerOperation.atrocitiesCommitted != 0 || PlayerOperation.capturedLocations != 0) //if player did anything violent
		{
			characterStory = characterStory + PeaceOrViolence(1);
		}
		
        // Unlike the early case, this branch ignores the year, so any month from 3 on qualifies
        // when nothing violent happened.
        if (GameTime.instance.month >= 3 && PlayerOperation.locationsAttacked == 0 && PlayerOperation.caravansDestroyed == 0 && PlayerOperation.hostagesCaptured == 0 && PlayerOperation.tradesCaptured == 0 &&
            PlayerOperation.mercenaryPartiesDestroyed + PlayerOperation.regulatorPartiesDestroyed == 0 && PlayerOperation.atrocitiesCommitted == 0 && PlayerOperation.capturedLocations == 0) //if player finished month 3, did nothing violent
		{
			characterStory = characterStory + PeaceOrViolence(2);
		}
		
		// The expedition paragraph is only added when the end-game event has not been suppressed.
		if (MiscGameData.noEndGameEvent == false) //if game event has played
		{
			characterStory = characterStory + Expedition();
		}
		
		if (PlayerOperation.isGovernor == true)
		{
			characterStory = characterStory + Governorship();
		}
		
		// The conclusion is always appended last, whatever else was chosen.
		characterStory = characterStory + Conclusion();
	}
	
	/// <summary>
	/// Maps a tier index to a sentence; any index other than 0 to 2 returns an empty string. The
	/// chip sentences end with a space and no line breaks, so the treasure sentence continues the
	/// same paragraph.
	/// </summary>
	public static string Chips(int _input)
	{
		string _chips = "";
		
		switch (_input)
		{
			case 0:
				_chips = "With only a meager amount of chips in your vault, your raider organization would not be considered wealthy by any stretch of the imagination. ";
				break;
			case 1:
				_chips = "With a modest fortune of chips, you can purchase most things that you desire. Not that the wasteland holds much luxury beyond booze, sex, and bullets. ";
				break;
			case 2:
				_chips = "With a vault overflowing with chips, you are one of the wealthiest warlords in the known wasteland. You want for nothing. ";
				break;
		}

		return _chips;
	}
	
	/// <summary>
	/// Duel sentences start with a blank line, opening a new paragraph after the chips and treasure
	/// text.
	/// </summary>
	public static string Duels(int _input)
	{
		string _duels = "";
		
		switch (_input)
		{
			case 0:
				_duels = "\n\nWinning no duels, some of your raiders are skeptical of your individual martial prowess. Some drunkenly whisper that they could take you on.";
				break;
			case 1:
				_duels = "\n\nWith many duels won, you are established as an individual willing to put their life where their mouth is when the time comes.";
				break;
			case 2:
				_duels = "\n\nWinning a prodigous number of duels, you and your raiders are a feared presence in the wasteland – both individually and as a whole.";
				break;
		}
		
		return _duels;
	}
	
	/// <summary>
	/// Tier index 0 to 2 selects the sentence; other values yield an empty string.
	/// </summary>
	public static string Treasure(int _input)
	{
		string _treasure = "";
		
		switch (_input)
		{
			case 0:
				_treasure = "Without any treasures or artifacts from the ancient world in your possession, no one will accuse you of being a renaissance raider.";
				break;
			case 1:
				_treasure = "You sometimes take pause to look at the scattering of treasures in your possession, a modest amount of prized artifacts from a time before the apocalypse. ";
				break;
			case 2:
				_treasure = "Holding vast amounts of treasures and artifacts from the ancient world, you could also be known as somewhat of a renaissance raider. These are some of your most valued possessions.";
				break;
		}
		
		return _treasure;
	}
	
	/// <summary>
	/// Only indexes 0 and 1 are handled; anything else returns an empty string.
	/// </summary>
	public static string Hideout(int _input)
	{
		string _hideout = "";
		
		switch (_input)
		{
			case 0:
                _hideout = "\n\nSeverely neglected, your hideout was considered a shit-hole by most that worked under you.";
				break;
			case 1:
                _hideout = "\n\nYou would be considered a builder, with a number of construction projects completed inside your hideout, making a functioning base of operations for your raiders.";
				break;
		}
		
		return _hideout;
	}
	
	/// <summary>
	/// Case 1 delegates to CompleteViolenceBlurb so that the listed crimes reflect the nonzero
	/// counters.
	/// </summary>
	public static string PeaceOrViolence(int _input)
	{
		string _morality = "";
		
		switch (_input)
		{
			case 0:
                _morality = "\n\nYou did not do enough in the wasteland to leave your mark on civilized society.";
				break;
			case 1:
				_morality = "\n\n" + CompleteViolenceBlurb();
				break;
			case 2:
				_morality = "\n\nSomehow eschewing violence as much as you could, you did what you could to survive the harsh and pitiless wasteland. Only you will know if your efforts towards pacifism were worth it.";
				break;
		}
		
		return _morality;
	}
	
	/// <summary>
	/// Each nonzero counter appends a clause and adds weight to actionType: attacking settlements
	/// and atrocities weigh 2, every other clause weighs 1. The maximum weight is 9.
	/// </summary>
	public static string CompleteViolenceBlurb()
	{
		string summary = "You wreaked havoc on the civilized denizens of the wasteland, ";
		int actionType = 0;
		
		if (PlayerOperation.locationsAttacked != 0)
		{
			actionType = actionType + 2;
			summary = summary + "attacking settlements, ";
		}
		
		if (PlayerOperation.caravansDestroyed != 0)
		{
			actionType = actionType + 1;
			summary = summary + "destroying caravans, ";
		}
		
		if (PlayerOperation.hostagesCaptured != 0)
		{
			actionType = actionType + 1;
			summary = summary + "taking hostages, ";
		}
		
		if (PlayerOperation.tradesCaptured != 0)
		{
			actionType = actionType + 1;
			summary = summary + "pressing people into service, ";
		}
		
		// Mercenary and regulator parties are summed, so either kind being destroyed adds the
		// single lawmen clause.
		if (PlayerOperation.mercenaryPartiesDestroyed + PlayerOperation.regulatorPartiesDestroyed != 0)
		{
			actionType = actionType + 1;
			summary = summary + "killing lawmen, ";
		}
		
		if (PlayerOperation.atrocitiesCommitted != 0)
		{
			actionType = actionType + 2;
			summary = summary + "committing atrocities, ";
		}
		
		if (PlayerOperation.capturedLocations != 0)
		{
			actionType = actionType + 1;
			summary = summary + "bringing a number of locations under your yoke, ";
		}
		
		// This repeats the caller's violence test. When reached through PeaceOrViolence(1) it is
		// always true, so " and " always follows the listed clauses.
		if (PlayerOperation.locationsAttacked != 0 || PlayerOperation.caravansDestroyed != 0 || PlayerOperation.hostagesCaptured != 0 || PlayerOperation.tradesCaptured != 0 ||
			PlayerOperation.mercenaryPartiesDestroyed + PlayerOperation.regulatorPartiesDestroyed != 0 || PlayerOperation.atrocitiesCommitted != 0 || PlayerOperation.capturedLocations != 0)
		{
			summary = summary + " and ";
		}
		
		summary = summary + "causing untold suffering amongst anyone unfortunate enough to be in your path. ";
		
		// Example: attacked settlements (2), atrocities (2) and destroyed caravans (1) total 5,
		// which selects the harsher sentence. Caravans, hostages and lawmen alone total 3 and get
		// the milder one.
		if (actionType >= 5)
		{
			summary = summary + "Your name shall forever be synonymous with the most monstrous of human beings amongst the surviving people of the desert. ";
		}
		else
		{
            summary = summary + "You were wickedness toward the inhabitants of the wasteland won't soon be forgotten. ";
		}
		
		return summary;
	}
	
	/// <summary>
	/// The two checks cover both values of expeditionDefeated, so this always returns one of the
	/// two paragraphs.
	/// </summary>
	public static string Expedition()
	{
		string _expedition = "";
		
		if (WastelandVigilance.expeditionDefeated == true)
		{
            _expedition = "\n\nWith the expeditionary forces of the " + GameText.newGovernmentalAuthority + " turned away and sent packing elsewhere, the outside world won't be bothering you again for a long while. ";
		}
		
		if (WastelandVigilance.expeditionDefeated == false)
		{
            _expedition = "\n\nHowever, With the expeditionary forces of the " + GameText.newGovernmentalAuthority + " out there still and preparing to invade, you've selfishly decided that this will be someone else's problem.";
		}
		
		return _expedition;
	}
	
	/// <summary>
	/// Fixed text; GenerateCharacterStory only appends it when the player is governor.
	/// </summary>
	public static string Governorship()
	{
		string _governor = "";
		
        _governor = "\n\nAfter attacking and siezing the citadel, you had enough holdings and chips to legally declare yourself the new governor of the wasteland. You own everything and rule over everyone you survey. Perhaps one day you will expand your borders to new lands...";
		
		return _governor;
	}
	
	/// <summary>
	/// Fixed closing paragraph used as the final piece of characterStory.
	/// </summary>
	public static string Conclusion()
	{
        string _summary = "\n\nThis concludes your story for now...";
		
		return _summary;
	}
}
