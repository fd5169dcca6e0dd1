/*
 * Holds the player organization's state (treasury, fear, recruited tradesmen, hostages, equipment
 * pools, law modifiers and statistics) and the rules that change it. Positive income passed to
 * AdjustChips or AdjustChipsFromBet goes through DistributeChipsToRaiders, which pays every player
 * unit an equal share and returns the remainder for the treasury; negative amounts skip sharing.
 * Fear changes go through AddFear and SubtractFear and are clamped to CalculateMaximumFear. The
 * capacity and bonus calculations read the first base in Lists.PlayerBaseList and the treasure
 * room, so that base must exist before they are called. Many methods read or write
 * Raiders.PlayerOperation instead of this, so they act on that global instance whichever object
 * receives the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Marked Serializable so its public fields can be stored by serialization. Apart from the clamps
/// applied inside the methods below, none of the counters or lists are validated.
/// </summary>
[Serializable]
public class PlayerOrganization : Organization
{
    /// <summary>
    /// Leader character whose intimidationLevel, crueltyLevel and shrewdnessLevel feed AddFear,
    /// CalculateMaximumFear and GetShrewdnessBonus. The constructor creates a fresh one.
    /// </summary>
    public PlayerCharacter OrganizationPlayerCharacter;
    /// <summary>
    /// Selected banner. Value 0 doubles fear in AddFear and ReportFear, and only 0 to 2 have text
    /// in GetBannerDescription.
    /// </summary>
    public int bannerNumber;
    /// <summary>
    /// Current fear. AddFear and SubtractFear keep it between 0 and CalculateMaximumFear(); a
    /// direct write bypasses that clamp.
    /// </summary>
    public int fear;
    /// <summary>
    /// Percent of positive income paid out to player units. It starts at 25, and
    /// AdjustProfitSharePercentage keeps it within 0 to 100.
    /// </summary>
    public int profitSharePercentage;
    public int organizationKills;
    public int organizationDeaths;
    public int scavengeCollected;
    public int inventoryNapalm;
    public int inventoryMustardGas;
    public int inventoryTacticalNuke;

    /// <summary>
    /// Tradesman flags. AddTradesmanToOrganization sets only those mapped to tradesman numbers 0 to
    /// 27. Daily bonuses and fear capacity read these flags directly instead of searching
    /// TradesmenCollected, so a flag and the list must be kept in step.
    /// </summary>
    public bool hasCarpenter;
    public bool hasMadame;
    public bool hasBrewer;
    public bool hasBarrister;
    public bool hasSurgeon;
    public bool hasPreserver;
    public bool hasEngineer;
    public bool hasStitcher;
    public bool hasWeaponsmith;
    public bool hasArmorsmith;
    public bool hasStablehand;
    public bool hasChemist;
    public bool hasGunsmith;
    public bool hasButcher;
    public bool hasCoiner;
    public bool hasScribe;
    public bool hasMessenger;
    public bool hasSpy;
    public bool hasJester;
    public bool hasLizardHunter;
    public bool hasGarbageDiver;
    public bool hasSkinFiend;
    public bool hasScrapHauler;
    public bool hasSaltpeterDiviner;
    public bool hasTireKicker;
    public bool hasRatCatcher;
    public bool hasDiplomat;
    public bool hasPlastician;
    public bool hasTanner;
    public bool hasScrapSmelter;
    public bool hasMetalDetectorAccessory;
    public bool hasWoodSawAccessory;
    public bool hasWaterPurifier;
    public bool hasCompassAccessory;
    public bool hasPorter;
    public bool hasScout;
    public bool hasCartographer;
    public bool hasHerald;
    public bool hasSergeant;
    public bool hasLieutenant;

    /// <summary>
    /// Recruited tradesmen and captured hostages. Tradesmen are matched by tradesmanNumber and
    /// hostages by humanShieldNumber, not by reference.
    /// </summary>
    public List<Tradesman> TradesmenCollected = new List<Tradesman>();
    public List<Hostage> HostagesCollected = new List<Hostage>();

    /// <summary>
    /// Income and expense totals for reports. In this class only raiderCosts changes here,
    /// increased by each share DistributeChipsToRaiders pays out.
    /// </summary>
    public int taxesCollected;
    public int goodsSold;
    public int demandsCaravans;
    public int demandsIndustries;
    public int demandsVillages;
    public int ransomPayments;
    public int counterfeitEarnings;
    public int gamblingEarnings;
    public int lootedCaravans;
    public int lootedVillages;
    public int eventsEarnings;
    public int raiderCosts;

    /// <summary>
    /// graftLosses grows by each amount CalculateDailyGraft takes; the other totals are not changed
    /// in this class.
    /// </summary>
    public int goodsPurchased;
    public int structuresBuilt;
    public int graftLosses;
    public int gamblingLosses;

    public int caravansDestroyed;
    public int mercenaryPartiesDestroyed;
    public int regulatorPartiesDestroyed;
    public int capturedLocations;
    public int atrocitiesCommitted;

    public int locationsAttacked;
    public int raiderPartiesDestroyed;
    public int duelsWon;
    public int hostagesCaptured;
    public int tradesCaptured;
    public int locationsRazed;

    public bool isGovernor;
    public bool fledWasteland;

    public int blackMarketChipsAvailable;
    /// <summary>
    /// These start as true on a new organization; nothing in this class changes them.
    /// </summary>
    public bool blackMarketAvailable = true;
    public bool allowButcheringOfCamels = true;
    public bool arenaFightAvailable = true;

    /// <summary>
    /// Law modifiers named by law number. Of these, only law29Bonus is read here: it is added as
    /// fear every day in TradesmenBonusesEachDay.
    /// </summary>
    public int law0Bonus;
    public int law0Penalty;
    public int law1Bonus;
    public int law2Bonus;
    public int law2Penalty;
    public int law3Bonus;
    public int law3Penalty;
    public int law5Bonus;
    public int law6Penalty;
    public int law7Bonus;
    public int law8Penalty;
    public int law9Bonus;
    public int law11Bonus;
    public int law11Penalty;
    public int law12Bonus;
    public int law14Penalty;
    public int law16Bonus;
    public int law17Bonus;
    public int law17Penalty;
    public int law18Bonus;
    public int law19Penalty;
    public int law20Bonus;
    public int law20Penalty;
    public int law21Bonus;
    public int law22Bonus;
    public int law22Penalty;
    public int law23Bonus;
    public int law23Penalty;
    public int law24Bonus;
    public int law24Penalty;
    public int law25Penalty;
    public int law26Bonus;
    public int law27Bonus;
    public int law27Penalty;
    public int law28Bonus;
    public int law28Penalty;
    public int law29Bonus;
    public int law29Penalty;

    public List<Weapon> OrganizationWeapons = new List<Weapon>();
    public List<Armor> OrganizationArmor = new List<Armor>();
    public List<Shield> OrganizationShields = new List<Shield>();
    public List<Accessory> OrganizationAccessories = new List<Accessory>();
    public List<Helmet> OrganizationHelmets = new List<Helmet>();

    public List<Weapon> OrganizationProjectileWeapons = new List<Weapon>();

    public List<Modification> OrganizationWeaponsModifications = new List<Modification>();
    public List<Modification> OrganizationHelmetModifications = new List<Modification>();
    public List<Modification> OrganizationArmorModifications = new List<Modification>();

    public List<LandSailSchematic> OrganizationLandSailSchematics = new List<LandSailSchematic>();
    public List<ArtillerySchematic> OrganizationArtillerySchematics = new List<ArtillerySchematic>();

    /// <summary>
    /// Per-resource statistics in five channels. The Scavenged counters rise in
    /// TradesmenBonusesEachDay, and CheckScavengeAmount compares four of them against 7000. The
    /// Produced counters rise in the capture transfers and in ReplenishWaterStores.
    /// </summary>
    public int waterScavenged;
    public int waterProduced;
    public int waterLooted;
    public int waterDemanded;
    public int waterBought;

    public int beerScavenged;
    public int beerProduced;
    public int beerLooted;
    public int beerDemanded;
    public int beerBought;

    public int meatScavenged;
    public int meatProduced;
    public int meatLooted;
    public int meatDemanded;
    public int meatBought;

    public int ammoScavenged;
    public int ammoProduced;
    public int ammoLooted;
    public int ammoDemanded;
    public int ammoBought;

    public int camelsScavenged;
    public int camelsProduced;
    public int camelsLooted;
    public int camelsDemanded;
    public int camelsBought;

    public int cattleScavenged;
    public int cattleProduced;
    public int cattleLooted;
    public int cattleDemanded;
    public int cattleBought;

    public int cottonScavenged;
    public int cottonProduced;
    public int cottonLooted;
    public int cottonDemanded;
    public int cottonBought;

    public int woodScavenged;
    public int woodProduced;
    public int woodLooted;
    public int woodDemanded;
    public int woodBought;

    public int barleyScavenged;
    public int barleyProduced;
    public int barleyLooted;
    public int barleyDemanded;
    public int barleyBought;

    public int garbageScavenged;
    public int garbageProduced;
    public int garbageLooted;
    public int garbageDemanded;
    public int garbageBought;

    public int scrapScavenged;
    public int scrapProduced;
    public int scrapLooted;
    public int scrapDemanded;
    public int scrapBought;

    public int hideScavenged;
    public int hideProduced;
    public int hideLooted;
    public int hideDemanded;
    public int hideBought;

    public int saltpeterScavenged;
    public int saltpeterProduced;
    public int saltpeterLooted;
    public int saltpeterDemanded;
    public int saltpeterBought;

    public int plasticScavenged;
    public int plasticProduced;
    public int plasticLooted;
    public int plasticDemanded;
    public int plasticBought;

    public int leatherScavenged;
    public int leatherProduced;
    public int leatherLooted;
    public int leatherDemanded;
    public int leatherBought;

    public int steelScavenged;
    public int steelProduced;
    public int steelLooted;
    public int steelDemanded;
    public int steelBought;

    public int clothScavenged;
    public int clothProduced;
    public int clothLooted;
    public int clothDemanded;
    public int clothBought;

    public int rubberScavenged;
    public int rubberProduced;
    public int rubberLooted;
    public int rubberDemanded;
    public int rubberBought;

    public int bannerFearBonus;
    public int bannerXPBonus;
    public int bannerInitiativeBonus;

    /// <summary>
    /// Recomputed from scratch each time CheckIfLandSailBuilt or CheckIfArtilleryBuilt runs, so
    /// they can go from true back to false.
    /// </summary>
    public bool landSailBuilt;
    public bool artilleryBuilt;

    /// <summary>
    /// Running totals written by DistributeChipsToRaiders: what was paid out to units and what
    /// stayed with the organization. Nothing in this class resets them.
    /// </summary>
    public int reportAmountProfitShare;
    public int reportAmountToOrganization;
    public int playerBet;

    /// <summary>
    /// Starts a new organization with a 25 percent profit share and a new leader character. The
    /// leader must exist because the fear and shrewdness calculations dereference it.
    /// </summary>
    public PlayerOrganization()
    {
        profitSharePercentage = 25;

        OrganizationPlayerCharacter = new PlayerCharacter();
    }

    public void AssignName()
    {
        // organizationName is inherited from Organization; each call replaces it with a new
        // generated party name.
        organizationName = NameGenerator.PartyName();
    }

    /// <summary>
    /// Adds two helmet, two armor, three weapon and one siege machine recipe to the global Lists
    /// collections. Nothing checks for existing entries, so a second call adds duplicates.
    /// </summary>
    public void CreateInitialRecipes()
    {
        Recipe helmetRecipe = new Recipe();
        helmetRecipe.InitializeRecipe(0, 0, 0);
        Lists.HelmetRecipes.Add(helmetRecipe);

        Recipe helmetRecipe2 = new Recipe();
        helmetRecipe2.InitializeRecipe(1, 100, 0);
        Lists.HelmetRecipes.Add(helmetRecipe2);

        Recipe armorRecipe = new Recipe();
        armorRecipe.InitializeRecipe(4, 400, 0);
        Lists.ArmorRecipes.Add(armorRecipe);

        Recipe armorRecipe2 = new Recipe();
        armorRecipe2.InitializeRecipe(5, 500, 0);
        Lists.ArmorRecipes.Add(armorRecipe2);

        Recipe weaponRecipe = new Recipe();
        weaponRecipe.InitializeRecipe(10,1000, 0);
        Lists.WeaponRecipes.Add(weaponRecipe);

        Recipe weaponRecipe2 = new Recipe();
        weaponRecipe2.InitializeRecipe(12,1200, 0);
        Lists.WeaponRecipes.Add(weaponRecipe2);

        Recipe weaponRecipe3 = new Recipe();
        weaponRecipe3.InitializeRecipe(14,1400, 0);
        Lists.WeaponRecipes.Add(weaponRecipe3);

        Recipe siegeRecipe = new Recipe();
        siegeRecipe.InitializeRecipe(16,160, 0);
        Lists.SiegeMachineRecipes.Add(siegeRecipe);
    }
  
    /// <summary>
    /// Positive income first passes through DistributeChipsToRaiders, and only the returned
    /// remainder reaches chips. Costs (negative values) are applied in full. For example, +1000
    /// with a 25 percent share and 3 units adds 751, while -1000 subtracts 1000.
    /// </summary>
    public void AdjustChips(int _amount)
    {
        Debug.Log(_amount);

        if (_amount >= 0)
        {
            // When Lists.PlayerUnits is empty, DistributeChipsToRaiders returns 0, so a positive
            // amount adds nothing to chips in that case.
            _amount = DistributeChipsToRaiders(_amount);
        }
        chips += _amount;
       
        HeaderPanel.instance.UpdateStats();

        // The achievement is checked after every change, so it fires on any call while the balance
        // is at least 100000, including a cost that leaves it there.
        if (chips>= 100000)
        {
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_5");
        }
    }
    /// <summary>
    /// For a bet payout, half goes straight to chips and only the other half is shared. Example:
    /// 1000 with a 25 percent share and 4 units gives 500 kept; sharing 500 pays each unit 31, for
    /// 124 in total, and returns 376; chips rise by 876. A negative amount sets the kept half to 0
    /// and subtracts the full loss.
    /// </summary>
    public void AdjustChipsFromBet(int _amount)
    {
        int amount2;
        // With odd winnings the integer halves lose one chip: 1001 yields 500 kept and 500 shared.
        amount2 = _amount >= 0 ? _amount / 2 : 0;

        if(_amount >= 0)
        {
            _amount = DistributeChipsToRaiders(_amount / 2);
        }
        chips += amount2 + _amount;
       
        HeaderPanel.instance.UpdateStats();

        // This uses the same achievement id as AdjustChips, but with a lower 30000 threshold.
        if (chips >= 30000)
        {
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_5");
        }
    }

    /// <summary>
    /// Pays each player unit an equal cut of the shared percentage and returns what is left.
    /// Integer rounding always leaves any leftover with the organization.
    /// </summary>
    private int DistributeChipsToRaiders(int _amount)
    {
        // With no units there is nobody to pay and nothing is returned, which also avoids dividing
        // by zero below.
        if (Lists.PlayerUnits.Count <= 0)
        {
            return 0;
        }
        double percentage = ((float)profitSharePercentage / 100.0f);
        // The cut is truncated twice, first to the total share and then per unit. Example: 1000 at
        // 25 percent is 250; 250 divided by 3 units gives 83 each, 249 paid out, and 751 returned.
        var amountToShareToRaider = ((int)(_amount * percentage)) / Lists.PlayerUnits.Count;

        foreach (var unit in Lists.PlayerUnits)
        {
            // Each unit gets the chips, a paid morale event scaled by the amount, daily earnings
            // and morale-gain tallies, and the beenPaid flag. The organization's raiderCosts and
            // profit-share report grow by the same cut.
            unit.AdjustChips(amountToShareToRaider);
            raiderCosts += amountToShareToRaider;
            unit.AdjustMorale((int)MoraleEvent.Paid, amountToShareToRaider);
            unit.dailyEarnings = unit.dailyEarnings + amountToShareToRaider;
            unit.dailyMoraleGainFromEarnings = unit.dailyMoraleGainFromEarnings + amountToShareToRaider;
            unit.beenPaid = true;
            reportAmountProfitShare += amountToShareToRaider;

            _amount -= amountToShareToRaider;
        }

        // Only the remainder after all cuts is recorded as organization income.
        reportAmountToOrganization += _amount;
        HeaderPanel.instance.UpdateStats();

        return _amount;
    }
    
    

    /// <summary>
    /// Builds the final fear gain in this order: optional division, the leader's intimidation
    /// bonus, the treasure 5 bonus, then doubling for banner 0. The result is added and then
    /// clamped. The positive argument is not read. Example: 50 with a divider of 5 gives 10; with
    /// an intimidation bonus of 6 that is 16, and banner 0 makes it 32.
    /// </summary>
    public void AddFear(bool positive, int _amount, bool _applyDivider)
    {
        if (_applyDivider)
        {
            // Integer division, so gains smaller than fearDivider become 0 before the bonuses are
            // added.
            _amount = _amount/Raiders.MiscGameData.fearDivider;
        }
        // The intimidation bonus is added even when the incoming amount is 0, so every call raises
        // fear by at least this bonus, up to the cap.
        _amount += Raiders.PlayerOperation.OrganizationPlayerCharacter.intimidationLevel * GameData.leadership1;
        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 5))
        {
            _amount += GameData.treasure5;
        }

        if (Raiders.PlayerOperation.bannerNumber == 0)
        {
            // Doubling comes after the bonuses, so the treasure and intimidation bonuses are
            // doubled too.
            _amount += _amount;
        }

        fear += _amount;
        // The clamp keeps fear within 0 and the current maximum, which also pulls fear down if the
        // maximum has dropped since the last change.
        fear = Mathf.Clamp(fear, 0, CalculateMaximumFear());

        // This records the computed gain, not the change actually applied after the clamp, so near
        // the cap it can be larger than the real increase.
        Combat.fearGained = _amount;				
		
        HeaderPanel.instance.UpdateStats();

        if (fear  >= 1000)
        {
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_2");
        }
    }

    /// <summary>
    /// Lowers fear by the raw amount with no bonuses. A negative amount raises it, but the clamp
    /// keeps the result within 0 and the maximum.
    /// </summary>
    public void SubtractFear(int _amount)
    {
        fear -= _amount;
        fear = Mathf.Clamp(fear, 0, CalculateMaximumFear());

        HeaderPanel.instance.UpdateStats();
    }

    /// <summary>
    /// Previews a fear gain with the treasure 5 and banner 0 adjustments but without the divider or
    /// the intimidation bonus. It changes no state, so the displayed value can differ from what
    /// AddFear later applies.
    /// </summary>
    public int ReportFear(int _amount)
    {
        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 5))
        {
            _amount += GameData.treasure5;
        }

        if (Raiders.PlayerOperation.bannerNumber == 0)
        {
            _amount += _amount;
        }

        return _amount;
    }

    /// <summary>
    /// Adds the tradesman, refreshes the location tradesmen, logs a journal entry, then sets the
    /// flag that matches the tradesman number. A number outside 0 to 27 is added to the list
    /// without any flag. Duplicates are not rejected.
    /// </summary>
    public void AddTradesmanToOrganization(Tradesman _tradesman)
    {
        TradesmenCollected.Add(_tradesman);
        BackgroundActions.RefreshSLocationTradesmen();
        News.AddOtherJournal((int)JournalText.tradesmanRecruited, _tradesman.GetName());

        switch (_tradesman.tradesmanNumber)
        {
            case 0:
                hasCarpenter = true;
                // The carpenter cuts current build countdowns once, at the moment of recruitment.
                // Buildings that become available later are not shortened by this call.
                AdjustBuildTimes();
                break;
            case 1:
                hasBrewer = true;
                break;
            case 2:
                hasArmorsmith = true;
                break;
            case 3:
                hasSurgeon = true;
                break;
            case 4:
                hasEngineer = true;
                break;
            case 5:
                hasPreserver = true;
                break;
            case 6:
                hasWeaponsmith = true;
                break;
            case 7:
                hasStablehand = true;
                break;
            case 8:
                hasStitcher = true;
                break;
            case 9:
                hasChemist = true;
                break;
            case 10:
				hasGunsmith = true;
				break;
            case 11:
                hasButcher = true;
                break;
            case 12:
                hasCoiner = true;
                break;
            case 13:
                hasMadame = true;
                break;
            case 14:
                hasScribe = true;
                break;
            case 15:
                hasJester = true;
                break;
            case 16:
                hasLizardHunter = true;
                break;
            case 17:
                hasGarbageDiver = true;
                break;
            case 18:
                hasRatCatcher = true;
                break;
            case 19:
                hasDiplomat = true;
                break;
            case 20:
                hasSpy = true;
                break;
            case 21:
                hasPlastician = true;
                break;
            case 22:
                hasTanner = true;
                break;
            case 23:
                hasScrapSmelter = true;
                break;
            case 24:
                hasSkinFiend = true;
                break;
            case 25:
                hasScrapHauler = true;
                break;
            case 26:
                hasSaltpeterDiviner = true;
                break;
            case 27:
                hasTireKicker = true;
                break;
        }
    }

    /// <summary>
    /// Only adds and logs. Duplicates are not checked here, and removal in
    /// RemoveHostageFromOrganization takes out every matching entry.
    /// </summary>
    public void AddHostageToOrganization(Hostage _hostage)
    {
        HostagesCollected.Add(_hostage);
        News.AddOtherJournal((int)JournalText.hostageCaptured, _hostage.GetName());
    }

    /// <summary>
    /// Iterates backwards so removing an entry does not shift the items still to be visited. Every
    /// hostage whose humanShieldNumber matches the unit is removed.
    /// </summary>
    public void RemoveHostageFromOrganization(Unit _unit)
    {
        for (int i = Raiders.PlayerOperation.HostagesCollected.Count - 1; i >= 0; i--)
        {
            Hostage hostage = Raiders.PlayerOperation.HostagesCollected[i];
            if (_unit.humanShieldNumber == hostage.humanShieldNumber)
            {
                Raiders.PlayerOperation.HostagesCollected.Remove(hostage);
            }
        }
    }

    /// <summary>
    /// Matches by tradesmanNumber, so a different instance of the same tradesman counts as owned.
    /// The loop always scans the whole list.
    /// </summary>
    public bool CheckIfPlayerHasTradesman(Tradesman _trades)
    {
        bool hasTradesman = false;

        foreach (Tradesman trade in Raiders.PlayerOperation.TradesmenCollected)
        {
            if (trade.tradesmanNumber == _trades.tradesmanNumber)
            {
                hasTradesman = true;
            }
        }
        return hasTradesman;
    }

    /// <summary>
    /// Sets the wasteland janitor flag once any of wood, scrap, garbage or rubber has reached 7000
    /// scavenged. Other resources are not considered, and the flag is never cleared here.
    /// </summary>
    public void CheckScavengeAmount()
    {
        int scavengeAmount = 7000;

        if (woodScavenged >= scavengeAmount ||
            scrapScavenged >= scavengeAmount ||
            garbageScavenged >= scavengeAmount ||
            rubberScavenged >= scavengeAmount)
        {
            Raiders.MiscGameData.wastelandJanitor = true;
        }
    }

    /// <summary>
    /// Counts one kill per call and checks the achievement every time the total is 100 or more.
    /// </summary>
    public void AdjustOrganizationKills()
    {
        organizationKills += 1;

        if (organizationKills >= 100)
        {
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_1_7");
        }
    }

    /// <summary>
    /// Counts one scavenge per call, not resource units; the achievement checks for a total of
    /// 1000.
    /// </summary>
    public void AdjustTotalScavengeCollected()
    {
        scavengeCollected += 1;

        if (scavengeCollected >= 1000)
        {
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_10");
        }
    }

    /// <summary>
    /// Sums the per-period tax of every captured settlement. Industries are not included.
    /// </summary>
    public int CalculateDailyTaxes()
    {
        int goldAmount = 0;

        foreach (Settlement settlement in Lists.SettlementList)
        {
            if (settlement.isCaptured)
            {
                goldAmount += settlement.CalculateTaxPerPeriod();
            }
        }
        return goldAmount;
    }

    /// <summary>
    /// Sums the output of every type 15 building, so several such buildings stack.
    /// </summary>
    public int CalculateDailyCounterfieting()
    {
        int goldAmount = 0;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 15)
            {
                goldAmount += building.buildingOutput;
            }
        }
        return goldAmount;
    }

    /// <summary>
    /// Unlike counterfeiting, this assigns instead of summing, so with several type 21 buildings
    /// only the last one's output counts. The same pattern appears in the graft, success bonus,
    /// resource and livestock methods below.
    /// </summary>
    public int CalculateDailyGamblingDenDeduction()
	{
		int goldAmount = 0;

		foreach(Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
		{
			if(building.buildingType == 21)
			{
				goldAmount = building.buildingOutput;
			}
		}
		return goldAmount;
	}

    /// <summary>
    /// The last type 6 building's output works as a protection threshold against a roll from 0 to
    /// 99. Graft happens when the roll is greater than the output: an output of 30 gives a 69
    /// percent chance, 0 gives 99 percent, and 99 or more prevents it.
    /// </summary>
    public void CalculateDailyGraft()
    {
        int goldAmount = 0;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 6)
            {
                goldAmount = building.buildingOutput;
            }
        }
        if (UnityEngine.Random.Range(0, 100) > goldAmount)
        {
            int chipsToSubtract;
            // The loss is a random value from 0 up to one less than a tenth of the chips; with
            // 1000 chips that is 0 to 99. Below 10 chips the range is empty and 0 is taken.
            chipsToSubtract = UnityEngine.Random.Range(0, chips / 10);
            // A negative amount bypasses profit sharing in AdjustChips, so the organization bears
            // the whole loss.
            AdjustChips(-chipsToSubtract);
            graftLosses += chipsToSubtract;

            // A zero loss still counts as a graft roll but leaves no transaction or journal entry.
            if (chipsToSubtract != 0)
            {
                News.AddTransactions((int)TransactionText.graft, chipsToSubtract, null);
                News.AddOtherJournal((int)JournalText.reportGraft, null, chipsToSubtract);
            }
        }
    }

    /// <summary>
    /// Takes the last type 20 building's output plus the treasure 8 bonus. The melee, ranged and
    /// machine versions below differ only in building type (2, 14 and 10) and share the same
    /// treasure bonus.
    /// </summary>
    public int CalculateArmorSuccessBonus()
    {
        int amount = 0;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 20)
            {
                amount = building.buildingOutput;
            }
        }
        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 8))
        {
            amount += GameData.treasure8;
        }
        return amount;
    }

    public int CalculateMeleeWeaponSuccessBonus()
    {
        int amount = 0;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 2)
            {
                amount = building.buildingOutput;
            }
        }

        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 8))
        {
            amount += GameData.treasure8;
        }

        return amount;
    }

    public int CalculateRangedWeaponSuccessBonus()
    {
        int amount = 0;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 14)
            {
                amount = building.buildingOutput;
            }
        }
        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 8))
        {
            amount += GameData.treasure8;
        }
        return amount;
    }

    public int CalculateMachineSuccessBonus()
    {
        int amount = 0;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 10)
            {
                amount = building.buildingOutput;
            }
        }
        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 8))
        {
            amount += GameData.treasure8;
        }
        return amount;
    }

    /// <summary>
    /// Total capacity for ordinary resources: the base value, plus the tractor and treasure 7
    /// bonuses, plus the last type 8 building's output. Livestock uses CalculateLivestockCapacity
    /// instead.
    /// </summary>
    public int CalculateResourceCapacity()
    {
        int baseAmount = GameData.baseResourceCapacity;

        if (Raiders.MiscGameData.tractorFound)
        {
            baseAmount += GameData.tractorFoundBonus;
        }
        if (Lists.TreasureRoom.Any(Treasure => Treasure.treasureNumber == 7))
        {
            baseAmount += GameData.treasure7;
        }

        int bonus = 0;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if(building.buildingType == 8)
            {
                bonus = building.buildingOutput;
            }
        }

        baseAmount += bonus;

        return baseAmount;
    }

    /// <summary>
    /// Maximum fear is the base value, plus the herald bonus when at least one player party exists,
    /// plus the art bonus, plus cruelty level times leadership8. Because AddFear and SubtractFear
    /// clamp to this value, losing the last party or the herald lowers the cap on the next fear
    /// change.
    /// </summary>
    public int CalculateMaximumFear()
    {
        int amount = GameData.maximumFear;

        if (Lists.PlayerPartyList.Count!=0)
        {
            if (Raiders.PlayerOperation.hasHerald)
            {
                amount += GameData.fearBonusFromHerald;
            }
        }

        if (Raiders.MiscGameData.madeArt)
        {
            amount += GameData.madeArtBonus;
        }

        amount += Raiders.PlayerOperation.OrganizationPlayerCharacter.crueltyLevel * GameData.leadership8;

        return amount;
    }

    /// <summary>
    /// Adds a flat 30 once if any type 0 building exists; the break stops duplicates from stacking.
    /// The bonus variable stays 0.
    /// </summary>
    public int CalculateManpowerCapacity()
    {
        int bonus = 0;

        int baseAmount = GameData.manpowerCapacity;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if (building.buildingType == 0)
            {
                baseAmount += 30;
                break;
            }
        }

        baseAmount += bonus;

        return baseAmount;
    }

    /// <summary>
    /// The base capacity is 4 higher when _base is true, and the barracks bonus applies to both
    /// cases.
    /// </summary>
    public int CalculateGarrisonCapacity(bool _base)
    {
        int bonus = 0;

        int baseAmount = GameData.baseUnitCapacity;

        if(_base)
        {
            baseAmount += 4;
        }

        if (Lists.PlayerBaseList[0].hasBarracksBuilding)
        {
            baseAmount += GameData.barracksBonus;
        }

        baseAmount += bonus;

        return baseAmount;
    }

    /// <summary>
    /// Uses the last type 1 building's output. The capture transfer uses this value as the limit
    /// for cattle and camels.
    /// </summary>
    public int CalculateLivestockCapacity()
    {
        int bonus = 0;

        int baseAmount = GameData.baseLivestockCapacity;

        foreach (Building building in Lists.PlayerBaseList[0].BuildingsConstructed)
        {
            if(building.buildingType == 1)
            {
               bonus = building.buildingOutput;
            }
        }
        baseAmount += bonus;

        return baseAmount;
    }

    /// <summary>
    /// Cuts every unfinished countdown by 20 percent, truncated. For buildings the cut is 20
    /// percent of what remains, so 37 hours become 30. For fortifications it is 20 percent of the
    /// full build time, so a 100 hour fortification with 50 hours left drops to 30.
    /// </summary>
    public void AdjustBuildTimes()
    {
        foreach (Building building in Lists.PlayerBaseList[0].BuildingsAvailableForConstruction)
        {
            if (building.buildTimeHoursCountdown != 0)
            {
                double percent = (building.buildTimeHoursCountdown) * 0.20f;
                building.buildTimeHoursCountdown -= (int)(percent);
            }
        }
        foreach (Fortification fortification in Lists.PlayerBaseList[0].FortificationsAvailable)
        {
            if (fortification.fortificationBuildTimeHoursCountdown != 0)
            {
                double percent = (fortification.fortificationBuildTimeHours) * 0.20f;
                fortification.fortificationBuildTimeHoursCountdown -= (int)(percent);
            }
        }
    }

    /// <summary>
    /// Called once per day to apply passive tradesman effects. Each gatherer adds its fixed amount
    /// to the first base, clamped to resource capacity. The scavenged statistic counts the full
    /// amount even when the clamp discards part of it.
    /// </summary>
    public void TradesmenBonusesEachDay()
    {
        if (hasGarbageDiver)
        {
            Lists.PlayerBaseList[0].inventoryGarbage += GameData.garbageGatherAmount;
            Lists.PlayerBaseList[0].inventoryGarbage = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryGarbage, 0, CalculateResourceCapacity());
            Raiders.PlayerOperation.garbageScavenged += GameData.garbageGatherAmount;
        }
        if (hasLizardHunter)
        {
            Lists.PlayerBaseList[0].inventoryMeat += GameData.meatGatherAmount;
            Lists.PlayerBaseList[0].inventoryMeat = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryMeat, 0, CalculateResourceCapacity());
            Raiders.PlayerOperation.meatScavenged += GameData.meatGatherAmount;
        }
        if (hasSkinFiend)
        {
            Lists.PlayerBaseList[0].inventoryHide += GameData.hideGatherAmount;
            Lists.PlayerBaseList[0].inventoryHide = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryHide, 0, CalculateResourceCapacity());
            Raiders.PlayerOperation.hideScavenged += GameData.hideGatherAmount;
        }
        if (hasScrapHauler)
        {
            Lists.PlayerBaseList[0].inventoryScrap += GameData.scrapGatherAmount;
            Lists.PlayerBaseList[0].inventoryScrap = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryScrap, 0, CalculateResourceCapacity());
            Raiders.PlayerOperation.scrapScavenged += GameData.scrapGatherAmount;
        }
        if (hasSaltpeterDiviner)
        {
            Lists.PlayerBaseList[0].inventorySaltpeter += GameData.saltpeterGatherAmount;
            Lists.PlayerBaseList[0].inventorySaltpeter = Mathf.Clamp(Lists.PlayerBaseList[0].inventorySaltpeter, 0, CalculateResourceCapacity());
            Raiders.PlayerOperation.saltpeterScavenged += GameData.saltpeterGatherAmount;
        }
        if (hasTireKicker)
        {
            Lists.PlayerBaseList[0].inventoryRubber += GameData.rubberGatherAmount;
            Lists.PlayerBaseList[0].inventoryRubber = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryRubber, 0, CalculateResourceCapacity());
            Raiders.PlayerOperation.rubberScavenged += GameData.rubberGatherAmount;
        }
        if (hasJester)
        {
            foreach (Unit unit in Lists.PlayerUnits)
            {
                // The jester gives every player unit a morale event with amount 0; the size of its
                // effect is decided inside AdjustMorale.
                unit.AdjustMorale((int)MoraleEvent.Jester, 0);
            }
        }
        if (hasScribe)
        {
            // Scribe fear goes through the divider, so a fearFromScribe smaller than fearDivider
            // contributes nothing before the bonuses.
            AddFear(false, GameData.fearFromScribe, true);
        }
        // This runs every day even when law29Bonus is 0. Because AddFear still adds the
        // intimidation, treasure and banner bonuses, fear rises daily whenever those bonuses are
        // non-zero.
        AddFear(false, Raiders.PlayerOperation.law29Bonus, false);
    }

    /// <summary>
    /// Changes the share by a relative amount and clamps the result to 0 to 100; for example, 90
    /// plus 25 becomes 100.
    /// </summary>
    public void AdjustProfitSharePercentage(int _amount)
    {
        profitSharePercentage += _amount;
        profitSharePercentage = Mathf.Clamp(profitSharePercentage, 0, 100);
}

    /// <summary>
    /// Does nothing while the first base is destroyed or already at capacity. Otherwise it adds the
    /// replenish amount, clamps it, and counts the full amount as produced even if part of it was
    /// clipped.
    /// </summary>
    public void ReplenishWaterStores()
    {
        if (Lists.PlayerBaseList[0].isDestroyed)
        {
            return;
        }

        if (Lists.PlayerBaseList[0].inventoryWater < CalculateResourceCapacity())
        {
            Lists.PlayerBaseList[0].inventoryWater += GameData.waterReplenishAmount;
            Lists.PlayerBaseList[0].inventoryWater = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryWater, 0, CalculateResourceCapacity());
            waterProduced += GameData.waterReplenishAmount;
        }
    }

    /// <summary>
    /// Linear scan of the adopted laws by number. It returns true if any match exists, and false
    /// when the list is empty.
    /// </summary>
    public bool CheckLawAdopted(int _lawNumber)
    {
        bool lawAdopted = false;

        foreach (Law law in Lists.AdoptedLaws)
        {
            if (law.lawNumber == _lawNumber)
            {
                lawAdopted = true;
            }
        }
        return lawAdopted;
    }

    /// <summary>
    /// Picks a leader from the player units in list order: the first unit with rank 2 or rank 1 is
    /// promoted, so a rank 1 unit listed before a rank 2 unit wins. The fallbacks below run only
    /// while organizationHasLeader is false, so that flag must be false on entry for a real search
    /// to happen.
    /// </summary>
    public void SelectNextLeader()
    {
        if (Lists.PlayerUnits.Count == 0)
        {
            return;
        }

        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.unitRank == 2)
            {
                Raiders.MiscGameData.organizationHasLeader = true;
                unit.PromoteRaiderLeader();
                Lists.SortPlayerUnitsList();
                break;
            }
            else if (unit.unitRank == 1)
            {
                Raiders.MiscGameData.organizationHasLeader = true;
                unit.PromoteRaiderLeader();
                Lists.SortPlayerUnitsList();
                break;
            }
        }

        if (!Raiders.MiscGameData.organizationHasLeader)
        {
            // Fallback: the first unit attached to the first player party. The flag is not set in
            // this branch, so the next check depends on whatever PromoteRaiderLeader does to it.
            if(Lists.PlayerPartyList.Count != 0)
            {
                if(Lists.PlayerPartyList[0].UnitsAttached.Count != 0)
                {
                    Lists.PlayerPartyList[0].UnitsAttached[0].PromoteRaiderLeader();
                }
            }
        }

        if (!Raiders.MiscGameData.organizationHasLeader)
        {
            // Last resort, which needs the non-empty PlayerUnits checked at the top.
            Lists.PlayerUnits[0].PromoteRaiderLeader();
        }

        Lists.SortPlayerUnitsList();
    }

    /// <summary>
    /// Promotes a specific unit, such as a duel winner, without searching ranks or touching
    /// organizationHasLeader; the list is re-sorted afterward.
    /// </summary>
    public void SelectNextLeaderDuel(Unit _unit)
    {
        _unit.PromoteRaiderLeader();

        Lists.SortPlayerUnitsList();
    }

    /// <summary>
    /// Moves stored produce from a captured industry into the first base one unit at a time, until
    /// the industry is empty or the base reaches capacity. For example, 50 stored against 90 held
    /// and a capacity of 100 moves 10 and leaves 40 behind. Capacity is recalculated on every step.
    /// Types 7 and 8 use livestock capacity, and any other produceType moves nothing.
    /// </summary>
    public void TransferToAllResourceTypeToBaseFromCaptured(Industry _industry)
    {
        switch (_industry.produceType)
        {
            case 0:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventoryCotton < Raiders.PlayerOperation.CalculateResourceCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventoryCotton++;
                    Raiders.PlayerOperation.cottonProduced++;
                }
                break;
            case 1:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventoryWood < Raiders.PlayerOperation.CalculateResourceCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventoryWood++;
                    Raiders.PlayerOperation.woodProduced++;
                }
                break;
            case 2:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventoryBarley < Raiders.PlayerOperation.CalculateResourceCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventoryBarley++;
                    Raiders.PlayerOperation.barleyProduced++;
                }
                break;
            case 3:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventorySaltpeter < Raiders.PlayerOperation.CalculateResourceCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventorySaltpeter++;
                    Raiders.PlayerOperation.saltpeterProduced++;
                }
                break;
            case 4:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventoryGarbage < Raiders.PlayerOperation.CalculateResourceCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventoryGarbage++;
                    Raiders.PlayerOperation.garbageProduced++;
                }
                break;
            case 5:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventoryHide < Raiders.PlayerOperation.CalculateResourceCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventoryHide++;
                    Raiders.PlayerOperation.hideProduced++;
                }
                break;
            case 6:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventoryScrap < Raiders.PlayerOperation.CalculateResourceCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventoryScrap++;
                    Raiders.PlayerOperation.scrapProduced++;
                }
                break;
            case 7:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventoryCattle < Raiders.PlayerOperation.CalculateLivestockCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventoryCattle++;
                    Raiders.PlayerOperation.cattleProduced++;
                }
                break;
            case 8:
                while (_industry.produceStored > 0 && Lists.PlayerBaseList[0].inventoryCamels < Raiders.PlayerOperation.CalculateLivestockCapacity())
                {
                    _industry.produceStored--;
                    Lists.PlayerBaseList[0].inventoryCamels++;
                    Raiders.PlayerOperation.camelsProduced++;
                }
                break;
        }
    }

    /// <summary>
    /// Moves plastic, steel, cloth and leather from a captured settlement one unit at a time, each
    /// stopping at resource capacity. Leftovers stay in the settlement and count as produced only
    /// once they move.
    /// </summary>
    public void TransferToAllResourceTypeToBaseFromCaptured(Settlement _settlement)
    {
        while (_settlement.inventoryPlastic > 0 && Lists.PlayerBaseList[0].inventoryPlastic < Raiders.PlayerOperation.CalculateResourceCapacity())
        {
            _settlement.inventoryPlastic--;
            Lists.PlayerBaseList[0].inventoryPlastic++;
            Raiders.PlayerOperation.plasticProduced++;
        }

        while (_settlement.inventorySteel > 0 && Lists.PlayerBaseList[0].inventorySteel < Raiders.PlayerOperation.CalculateResourceCapacity())
        {
            _settlement.inventorySteel--;
            Lists.PlayerBaseList[0].inventorySteel++;
            Raiders.PlayerOperation.steelProduced++;
        }

        while (_settlement.inventoryCloth > 0 && Lists.PlayerBaseList[0].inventoryCloth < Raiders.PlayerOperation.CalculateResourceCapacity())
        {
            _settlement.inventoryCloth--;
            Lists.PlayerBaseList[0].inventoryCloth++;
            Raiders.PlayerOperation.clothProduced++;
        }

        while (_settlement.inventoryLeather > 0 && Lists.PlayerBaseList[0].inventoryLeather < Raiders.PlayerOperation.CalculateResourceCapacity())
        {
            _settlement.inventoryLeather--;
            Lists.PlayerBaseList[0].inventoryLeather++;
            Raiders.PlayerOperation.leatherProduced++;
        }

    }

    /// <summary>
    /// True only when at least 6 land sail schematics are held and every one is built. Having more
    /// than 6 means the extra ones must be built as well. The achievement is checked on every call
    /// while this holds.
    /// </summary>
    public void CheckIfLandSailBuilt()
    {
        landSailBuilt = true;

        if(OrganizationLandSailSchematics.Count >= 6)
        {
            foreach(LandSailSchematic landSailSchematic in OrganizationLandSailSchematics)
            {
                if(!landSailSchematic.isBuilt)
                {
                    landSailBuilt = false;
                }
            }
        }
        else
        {
            landSailBuilt = false;
        }

        if(landSailBuilt)
        {
            SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_19");
        }
    }

    /// <summary>
    /// Same rule as CheckIfLandSailBuilt, at least 6 schematics all built, but with no achievement.
    /// </summary>
    public void CheckIfArtilleryBuilt()
    {
        artilleryBuilt = true;

        if (OrganizationArtillerySchematics.Count >= 6)
        {
            foreach (ArtillerySchematic artillerySchematic in OrganizationArtillerySchematics)
            {
                if (!artillerySchematic.isBuilt)
                {
                    artilleryBuilt = false;
                }
            }
        }
        else
        {
            artilleryBuilt = false;
        }
    }

    /// <summary>
    /// Counts captured settlements and captured industries together.
    /// </summary>
    public int CheckHowManyLocationsCaptured()
    {
        int locationCaptureCount = 0;

        foreach (Settlement settlement in Lists.SettlementList)
        {
            if (settlement.isCaptured == true)
            {
                locationCaptureCount += 1;
            }
        }
        foreach (Industry industry in Lists.IndustryList)
        {
            if (industry.isCaptured == true)
            {
                locationCaptureCount += 1;
            }
        }
        return locationCaptureCount;
    }

    /// <summary>
    /// Returns an empty string for banner numbers other than 0, 1 and 2.
    /// </summary>
    public string GetBannerDescription()
    {
        string text = "";
        switch (bannerNumber)
        {
            case 0:
                text = GameText.banner0;
                break;
            case 1:
                text = GameText.banner1;
                break;
            case 2:
                text = GameText.banner2;
                break;
        }
        return text;
    }

    /// <summary>
    /// The leader's shrewdness level scaled by leadership11.
    /// </summary>
    public int GetShrewdnessBonus()
    {
        return OrganizationPlayerCharacter.shrewdnessLevel * GameData.leadership11;
    }

    /// <summary>
    /// Looks only at the first equipped accessory of each unit for item number 5024. It returns
    /// true if any unit has it, and units with no accessories are skipped.
    /// </summary>
    public bool CheckBombVest()
    {
        bool bombVest = false;

        foreach (Unit unit in Lists.PlayerUnits)
        {
            if (unit.AccessoryEquipped.Count != 0)
            {
                if (unit.AccessoryEquipped[0].itemNumber == 5024)
                {
                    bombVest = true;
                }
            }
        }
        return bombVest;
    }

    public int CalculateConsumableRequirements()
    {
        // Based on the units attached to the first player party only, so at least one party must
        // exist.
        return Lists.PlayerPartyList[0].UnitsAttached.Count * Raiders.MiscGameData.consumableAmount;
    }

    /// <summary>
    /// Pays the governorship price through AdjustChips, so the cost is not shared, and no balance
    /// check is done here. Any check must happen before the call. The news entry names
    /// PlayerUnits[0], so that list must not be empty.
    /// </summary>
    public void DeclareGovernorship()
    {
        AdjustChips(-GameData.chipsRequiredForGovernorship);
        isGovernor = true;

        News.AddNews((int)SubjectText.governor, 0, Lists.PlayerUnits[0].unitName);
        News.AddOtherJournal((int)JournalText.becameGovernor, null);
        News.AddTransactions((int)TransactionText.governor, GameData.chipsRequiredForGovernorship, GameText.governorship);

        ClaimTheWasteland();
        AddItems();

        SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_6");
    }

    /// <summary>
    /// Captures every uncaptured location of type 0 or 1 after zeroing its uprising chance and
    /// clearing its garrison. It then restores the first base, removes all mercenary, regulator and
    /// expeditionary parties, and resets the vigilance state.
    /// </summary>
    public void ClaimTheWasteland()
    {
        foreach (Location location in Lists.MainLocationList)
        {
            if (location.locationType == 0 || location.locationType == 1)
            {
                if (!location.isCaptured)
                {
                    location.chanceOfUprising = 0;
                    location.UnitsAttached.Clear();
                    location.CaptureLocation();
                }
            }
        }

        if (Lists.PlayerBaseList[0].isDestroyed == true)
        {
            Lists.PlayerBaseList[0].isDestroyed = false;
        }

        // Iterates backwards so that DestroyParty can remove its party from the list without
        // skipping entries. The lists are cleared afterward in case any entries remain.
        for (int i = Lists.MercenaryPartyList.Count - 1; i >= 0; i--)
        {
            Lists.MercenaryPartyList[i].DestroyParty();
        }
        for (int i = Lists.RegulatorPartyList.Count - 1; i >= 0; i--)
        {
            Lists.RegulatorPartyList[i].DestroyParty();
        }

        for (int i = Lists.ExpeditionaryPartyList.Count - 1; i >= 0; i--)
        {
            Lists.ExpeditionaryPartyList[i].DestroyParty();
        }
        Lists.MercenaryPartyList.Clear();
        Lists.RegulatorPartyList.Clear();
        Lists.ExpeditionaryPartyList.Clear();


        // The expedition is marked as started right before EndExpedition is called. Infamy and
        // vigilance are then zeroed, and the raider unit maximum is set to 25.
        Raiders.WastelandVigilance.expeditionStarted = true;
        Raiders.WastelandVigilance.EndExpedition();
        Raiders.WastelandVigilance.infamyLevel = 0;
        Raiders.WastelandVigilance.vigilance = 0;
        HeaderPanel.instance.UpdateStats();

        Raiders.WastelandVigilance.unitMaximumRaider = 25;
    }

    /// <summary>
    /// Adds the governorship rewards to the organization's pools: a helmet built from fixed
    /// initializer arguments and a crown accessory. Repeated calls add more copies.
    /// </summary>
    public void AddItems()
    {
        Helmet crownTowerShield = new Helmet();
        crownTowerShield.InitializeItem(2, 206, true);
        Raiders.PlayerOperation.OrganizationHelmets.Add(crownTowerShield);

        Accessory crown = new Accessory();
        crown.InitializeCrown();
        Raiders.PlayerOperation.OrganizationAccessories.Add(crown);
    }
        
    /// <summary>
    /// Returns the index of the first unit flagged as the player leader. Returns 0 if there is
    /// none, including when the list is empty, so callers cannot tell "first" from "not found".
    /// </summary>
    public int UnitIndexToShow(List<Unit> _list)
    {
        int index = 0;

        foreach(Unit u in _list)
        {
            if(u.isPlayerLeader)
            {
                index = _list.IndexOf(u);
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Cures every player unit by clearing both disease collections together so they stay in step.
    /// A journal entry is written only for units that actually had a disease.
    /// </summary>
    public void RemoveAllDiseases()
    {
        foreach(Unit u in Lists.PlayerUnits)
        { 
            if (u.DiseaseList.Count != 0)
            {
                News.AddOtherJournal((int)JournalText.diseaseRemoved, u.unitName);
            }
            u.DiseaseList.Clear();
            u.DiseaseNumbers.Clear();
        }
    }
}
