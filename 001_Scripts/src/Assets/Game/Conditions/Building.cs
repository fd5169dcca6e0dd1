/*
 * Holds one base building, identified by an integer type, and drives both its construction and its
 * daily production. Lookups per type (name, description, requirement text, whether a specialist is
 * needed, specialist portrait, crafting texts) are switch tables over the BuildingType values.
 * Production takes two steps: CalculateInputOuput turns manpowerAssigned into buildingInput and
 * buildingOutput and zeroes the output when CheckBuildingCanCraft fails, then BuildingDailyCraft
 * moves those stored amounts between stock piles of Lists.PlayerBaseList[0] without recalculating,
 * so the calculation has to run first. Construction runs InitializeBuilding, then
 * CheckBuildingCanBuild as the gate, BuildBuilding to pay wood and scrap and start the countdown,
 * and CompleteBuilding to set hideout flags and post the news. All inventory, specialist flags,
 * laws and bonuses are read from shared static state in Lists, PlayerOperation, GameData and
 * MiscGameData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static Raiders;

    /// <summary>
    /// Marked serializable so Unity can store the public fields below with whatever object holds
    /// the building. The derived buildingInput and buildingOutput are stored too, but any call to
    /// CalculateInputOuput, including the ones hidden inside the crafting description getters,
    /// overwrites them from buildingType and manpowerAssigned.
    /// </summary>
    [System.Serializable]
    public class Building
    {
        /// <summary>
        /// Building kinds in declaration order, so HoldingPen is 0 and WaterWorks is 25.
        /// buildingType stores the bare number and every switch compares it against
        /// (int)BuildingType.X, so inserting or reordering members changes which building an
        /// already stored number means. A new member also needs a case in every table in this
        /// class, because a value with no case falls back to each method's initial value.
        /// </summary>
        public enum BuildingType
        {
            HoldingPen,
            Stable,
            Weaponsmith,
            Wateringhole,
            Brewery,
            Hospital,
            Vault,
            SaltingShack,
            Warehouse,
            Barracks,
            SiegeFactory,
            Sweatshop,
            Butchershop,
            AmmoPress,
            MetalPress,
            CounterfeitShop,
            Brothel,
            PlasticsRecycler,
            Tannery,
            Furnace,
            Armorsmith,
            GamblingDen,
            Pit,
            Longhouse,
            Well,
            WaterWorks,
        }
        /// <summary>
        /// Numeric BuildingType value chosen by InitializeBuilding. A number outside 0 to 25
        /// matches no case anywhere, so the getters return "", false or 0, CheckBuildingCanBuild
        /// and CheckBuildingCanCraft return false, and the calculation and daily craft change
        /// nothing.
        /// </summary>
        public int buildingType;
        public bool buildingIsBuilt;
        /// <summary>
        /// Full construction time in hours, set once by InitializeBuilding. BuildBuilding copies it
        /// into buildTimeHoursCountdown, so the bonuses there reduce the copy and leave this base
        /// value untouched.
        /// </summary>
        public int buildTimeHours;
        /// <summary>
        /// Hours left before completion. BuildBuilding sets it from buildTimeHours and
        /// ConstructionBonuses subtracts from it. No method in this class counts it down further or
        /// limits it at zero.
        /// </summary>
        public int buildTimeHoursCountdown;
        /// <summary>
        /// Workers placed in the building and the only variable in the formulas of
        /// CalculateInputOuput. CheckIfCanIncreaseManpower and CheckIfCanReduceManpower report
        /// whether it may change, but neither of them writes it.
        /// </summary>
        public int manpowerAssigned;
        /// <summary>
        /// Per-day amount or bonus produced, rewritten by CalculateInputOuput and forced to 0 when
        /// CheckBuildingCanCraft fails. Types that have no formula there keep their previous value,
        /// which is 0 on a fresh instance.
        /// </summary>
        public int buildingOutput;
        /// <summary>
        /// Amount consumed per day. CalculateInputOuput sets it only for Brewery, Sweatshop,
        /// Butchershop, AmmoPress, PlasticsRecycler, Tannery and Furnace; other types leave it
        /// unchanged. CheckBuildingCanCraft, BuildingDailyCraft and CheckIfCanIncreaseManpower all
        /// read the stored value.
        /// </summary>
        public int buildingInput;

        /// <summary>
        /// Sets the type and the base build time. Integer division truncates, so a divider of 1
        /// gives 120 hours, 4 gives 30 and 7 gives 17, while a divider of 0 throws
        /// DivideByZeroException. Manpower, input and output are not reset here.
        /// </summary>
        public void InitializeBuilding(int _type)
        {
            buildingType = _type;
            buildTimeHours = 120 / MiscGameData.buildingDivider;
        }
        /// <summary>
        /// Returns the localized display name for buildingType by reading the matching GameText
        /// field at call time, or "" for a number with no case. CompleteBuilding passes this string
        /// into the completion journal entry.
        /// </summary>
        public string GetName()
        {
            string name = "";
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    name = GameText.holdingPen;
                    break;
                case (int)BuildingType.Stable:
                    name = GameText.stable;
                    break;
                case (int)BuildingType.Weaponsmith:
                    name = GameText.blackSmith;
                    break;
                case (int)BuildingType.Wateringhole:
                    name = GameText.wateringHole;
                    break;
                case (int)BuildingType.Brewery:
                    name = GameText.brewery;
                    break;
                case (int)BuildingType.Hospital:
                    name = GameText.hospital;
                    break;
                case (int)BuildingType.Vault:
                    name = GameText.vault;
                    break;
                case (int)BuildingType.SaltingShack:
                    name = GameText.saltingShack;
                    break;
                case (int)BuildingType.Warehouse:
                    name = GameText.warehouse;
                    break;
                case (int)BuildingType.Barracks:
                    name = GameText.barracks;
                    break;
                case (int)BuildingType.SiegeFactory:
                    name = GameText.siegeFactory;
                    break;
                case (int)BuildingType.Sweatshop:
                    name = GameText.sweatShop;
                    break;
                case (int)BuildingType.Butchershop:
                    name = GameText.butcher;
                    break;
                case (int)BuildingType.AmmoPress:
                    name = GameText.ammoPress;
                    break;
                case (int)BuildingType.MetalPress:
                    name = GameText.metalPress;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    name = GameText.counterfeitShop;
                    break;
                case (int)BuildingType.Brothel:
                    name = GameText.brothel;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    name = GameText.plasticsRecycler;
                    break;
                case (int)BuildingType.Tannery:
                    name = GameText.tannery;
                    break;
                case (int)BuildingType.Furnace:
                    name = GameText.furnace;
                    break;
                case (int)BuildingType.Armorsmith:
                    name = GameText.armorShop;
                    break;
                case (int)BuildingType.GamblingDen:
                    name = GameText.gamblingDen;
                    break;
                case (int)BuildingType.Pit:
                    name = GameText.arena;
                    break;
                case (int)BuildingType.Longhouse:
                    name = GameText.longhouse;
                    break;
                case (int)BuildingType.Well :
                    name = GameText.well;
                    break;
                case (int)BuildingType.WaterWorks:
                    name = GameText.waterWorks;
                    break;
            }
            return name;
        }
        /// <summary>
        /// Returns the GameText description for this type, or "" for an unmatched number. Several
        /// types read a field whose name differs from the building's, and those pairings have to be
        /// kept if the text fields are renamed.
        /// </summary>
        public string GetDescription()
        {
            string description = "";
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    description = GameText.holdingPenDesc;
                    break;
                case (int)BuildingType.Stable:
                    description = GameText.stableDesc;
                    break;
                case (int)BuildingType.Weaponsmith:
                    description = GameText.weaponsmithDesc;
                    break;
                case (int)BuildingType.Wateringhole:
                    description = GameText.wateringHoleDesc;
                    break;
                case (int)BuildingType.Brewery:
                    description = GameText.breweryDesc;
                    break;
                case (int)BuildingType.Hospital:
                    description = GameText.hospitalDesc;
                    break;
                case (int)BuildingType.Vault:
                    description = GameText.vaultDesc;
                    break;
                case (int)BuildingType.SaltingShack:
                    description = GameText.saltingShackDesc;
                    break;
                case (int)BuildingType.Warehouse:
                    description = GameText.warehouseDesc;
                    break;
                case (int)BuildingType.Barracks:
                    description = GameText.barracksDesc;
                    break;
                case (int)BuildingType.SiegeFactory:
                    description = GameText.siegeFactoryDesc;
                    break;
                case (int)BuildingType.Sweatshop:
                    description = GameText.sweatShopDesc;
                    break;
                case (int)BuildingType.Butchershop:
                    description = GameText.chophouseDesc;
                    break;
                case (int)BuildingType.AmmoPress:
                    description = GameText.chemistDesc;
                    break;
                case (int)BuildingType.MetalPress:
                    description = GameText.metalPressDesc;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    description = GameText.counterfeitShopDesc;
                    break;
                case (int)BuildingType.Brothel:
                    description = GameText.brothelDesc;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    description = GameText.plasticRecyclerDesc;
                    break;
                case (int)BuildingType.Tannery:
                    description = GameText.tanneryDesc;
                    break;
                case (int)BuildingType.Furnace:
                    description = GameText.furnaceDesc;
                    break;
                case (int)BuildingType.Armorsmith:
                    description = GameText.armorsmithDesc;
                    break;
                case (int)BuildingType.GamblingDen:
                    description = GameText.gamblingDenDesc;
                    break;
                case (int)BuildingType.Pit:
                    description = GameText.arenaDesc;
                    break;
                case (int)BuildingType.Longhouse:
                    description = GameText.longhouseDesc;
                    break;
                case (int)BuildingType.Well:
                    description = GameText.wellDesc;
                    break;
                case (int)BuildingType.WaterWorks:
                    description = GameText.waterWorksDesc;
                    break;
            }
            return description;
        }
        /// <summary>
        /// Returns the GameText requirement text for this type, or "" for an unmatched number. It
        /// is text only: the actual build gate is CheckBuildingCanBuild, which has to be kept in
        /// step with these strings by hand.
        /// </summary>
        public string GetRequirementDescription()
        {
            string description = "";
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    description = GameText.holdingPenReq;
                    break;
                case (int)BuildingType.Stable:
                    description = GameText.stableReq;
                    break;
                case (int)BuildingType.Weaponsmith:
                    description = GameText.weaponShopReq;
                    break;
                case (int)BuildingType.Wateringhole:
                    description = GameText.wateringHoleReq;
                    break;
                case (int)BuildingType.Brewery:
                    description = GameText.breweryReq;
                    break;
                case (int)BuildingType.Hospital:
                    description = GameText.hospitalReq;
                    break;
                case (int)BuildingType.Vault:
                    description = GameText.vaultReq;
                    break;
                case (int)BuildingType.SaltingShack:
                    description = GameText.saltingShackReq;
                    break;
                case (int)BuildingType.Warehouse:
                    description = GameText.warehouseReq;
                    break;
                case (int)BuildingType.Barracks:
                    description = GameText.barracksReq;
                    break;
                case (int)BuildingType.SiegeFactory:
                    description = GameText.siegeFactoryReq;
                    break;
                case (int)BuildingType.Sweatshop:
                    description = GameText.sweatShopReq;
                    break;
                case (int)BuildingType.Butchershop:
                    description = GameText.butchersReq;
                    break;
                case (int)BuildingType.AmmoPress:
                    description = GameText.ammoPressReq;
                    break;
                case (int)BuildingType.MetalPress:
                    description = GameText.metalPressReq;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    description = GameText.counterfeitShopReq;
                    break;
                case (int)BuildingType.Brothel:
                    description = GameText.brothelReq;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    description = GameText.plasticsRecyclerReq;
                    break;
                case (int)BuildingType.Tannery:
                    description = GameText.tanneryReq;
                    break;
                case (int)BuildingType.Furnace:
                    description = GameText.smelterReq;
                    break;
                case (int)BuildingType.Armorsmith:
                    description = GameText.armorShopReq;
                    break;
                case (int)BuildingType.GamblingDen:
                    description = GameText.gamblingDenReq;
                    break;
                case (int)BuildingType.Pit:
                    description = GameText.arenaReq;
                    break;
                case (int)BuildingType.Longhouse:
                    description = GameText.longhouseReq;
                    break;
                case (int)BuildingType.Well:
                    description = GameText.wellReq;
                    break;
                case (int)BuildingType.WaterWorks:
                    description = GameText.waterWorksReq;
                    break;
            }
            return description;
        }
        /// <summary>
        /// Sixteen types return true: Stable, Weaponsmith, Brewery, Hospital, SaltingShack,
        /// SiegeFactory, Sweatshop, Butchershop, AmmoPress, MetalPress, CounterfeitShop, Brothel,
        /// PlasticsRecycler, Tannery, Furnace and Armorsmith. These are the same types for which
        /// CheckBuildingCanBuild also demands a PlayerOperation.has flag and for which
        /// GetSpecialistPortrait returns a nonzero index, so all three tables must change together.
        /// </summary>
        public bool GetSpecialistRequired()
        {
            bool specialist = false;
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    specialist = false;
                    break;
                case (int)BuildingType.Stable:
                    specialist = true;
                    break;
                case (int)BuildingType.Weaponsmith:
                    specialist = true;
                    break;
                case (int)BuildingType.Wateringhole:
                    specialist = false;
                    break;
                case (int)BuildingType.Brewery:
                    specialist = true;
                    break;
                case (int)BuildingType.Hospital:
                    specialist = true;
                    break;
                case (int)BuildingType.Vault:
                    specialist = false;
                    break;
                case (int)BuildingType.SaltingShack:
                    specialist = true;
                    break;
                case (int)BuildingType.Warehouse:
                    specialist = false;
                    break;
                case (int)BuildingType.Barracks:
                    specialist = false;
                    break;
                case (int)BuildingType.SiegeFactory:
                    specialist = true;
                    break;
                case (int)BuildingType.Sweatshop:
                    specialist = true;
                    break;
                case (int)BuildingType.Butchershop:
                    specialist = true;
                    break;
                case (int)BuildingType.AmmoPress:
                    specialist = true;
                    break;
                case (int)BuildingType.MetalPress:
                    specialist = true;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    specialist = true;
                    break;
                case (int)BuildingType.Brothel:
                    specialist = true;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    specialist = true;
                    break;
                case (int)BuildingType.Tannery:
                    specialist = true;
                    break;
                case (int)BuildingType.Furnace:
                    specialist = true;
                    break;
                case (int)BuildingType.Armorsmith:
                    specialist = true;
                    break;
                case (int)BuildingType.GamblingDen:
                    specialist = false;
                    break;
                case (int)BuildingType.Pit:
                    specialist = false;
                    break;
                case (int)BuildingType.Longhouse:
                    specialist = false;
                    break;
                case (int)BuildingType.Well:
                    specialist = false;
                    break;
                case (int)BuildingType.WaterWorks:
                    specialist = false;
                    break;
            }
            return specialist;
        }
        /// <summary>
        /// Returns a portrait index for the building's specialist. Exactly the sixteen types that
        /// GetSpecialistRequired marks true get a nonzero value, and every other case, plus any
        /// unmatched number, returns the initial 0. The non-matching cases break without assigning,
        /// which is what keeps them at 0.
        /// </summary>
        public int GetSpecialistPortrait()
        {
            int portrait = 0;
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    break;
                case (int)BuildingType.Stable:
                    portrait = 7;
                    break;
                case (int)BuildingType.Weaponsmith:
                    portrait = 6;
                    break;
                case (int)BuildingType.Wateringhole:
                    break;
                case (int)BuildingType.Brewery:
                    portrait = 1;
                    break;
                case (int)BuildingType.Hospital:
                    portrait = 3;
                    break;
                case (int)BuildingType.Vault:
                    break;
                case (int)BuildingType.SaltingShack:
                    portrait = 5;
                    break;
                case (int)BuildingType.Warehouse:
                    break;
                case (int)BuildingType.Barracks:
                    break;
                case (int)BuildingType.SiegeFactory:
                    portrait = 4;
                    break;
                case (int)BuildingType.Sweatshop:
                    portrait = 8;
                    break;
                case (int)BuildingType.Butchershop:
                    portrait = 11;
                    break;
                case (int)BuildingType.AmmoPress:
                    portrait = 9;
                    break;
                case (int)BuildingType.MetalPress:
                    portrait = 10;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    portrait = 12;
                    break;
                case (int)BuildingType.Brothel:
                    portrait = 13;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    portrait = 21;
                    break;
                case (int)BuildingType.Tannery:
                    portrait = 22;
                    break;
                case (int)BuildingType.Furnace:
                    portrait = 23;
                    break;
                case (int)BuildingType.Armorsmith:
                    portrait = 2;
                    break;
                case (int)BuildingType.GamblingDen:
                    break;
                case (int)BuildingType.Pit:
                    break;
                case (int)BuildingType.Longhouse:
                    break;
                case (int)BuildingType.Well:
                    break;
                case (int)BuildingType.WaterWorks:
                    break;
            }
            return portrait;
        }
        /// <summary>
        /// Returns the GameText line naming what the building consumes or does. The texts do not
        /// depend on the numbers, but the method still runs CalculateInputOuput first.
        /// </summary>
        public string GetCraftingInputDescription()
        {
            string description = "";
            // Called for its side effect: it refreshes buildingInput and buildingOutput from the
            // current manpowerAssigned and stock and may zero the output. Merely drawing this text
            // therefore changes the values that a later BuildingDailyCraft uses.
            CalculateInputOuput();
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    description = GameText.holdingPenCraft;
                    break;
                case (int)BuildingType.Stable:
                    description = GameText.stableCraft;
                    break;
                case (int)BuildingType.Weaponsmith:
                    description = GameText.weaponsmithCraft;
                    break;
                case (int)BuildingType.Wateringhole:
                    description = GameText.wateringHoleCraft;
                    break;
                case (int)BuildingType.Brewery:
                    description = GameText.breweryCraft;
                    break;
                case (int)BuildingType.Hospital:
                    description = GameText.hospitalCraft;
                    break;
                case (int)BuildingType.Vault:
                    description = GameText.vaultCraft;
                    break;
                case (int)BuildingType.SaltingShack:
                    description = GameText.saltingShackCraft;
                    break;
                case (int)BuildingType.Warehouse:
                    description = GameText.warehouseCraft;
                    break;
                case (int)BuildingType.Barracks:
                    description = GameText.barracksCraft;
                    break;
                case (int)BuildingType.SiegeFactory:
                    description = GameText.siegeFactoryCraft;
                    break;
                case (int)BuildingType.Sweatshop:
                    description = GameText.sweatShopCraft;
                    break;
                case (int)BuildingType.Butchershop:
                    description = GameText.butchersCraft;
                    break;
                case (int)BuildingType.AmmoPress:
                    description = GameText.ammoPressCraft;
                    break;
                case (int)BuildingType.MetalPress:
                    description = GameText.gunsmithCraft;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    description = GameText.counterfeitShopCraft;
                    break;
                case (int)BuildingType.Brothel:
                    description = GameText.brothelCraft;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    description = GameText.plasticsRecyclerCraft;
                    break;
                case (int)BuildingType.Tannery:
                    description = GameText.tanneryCraft;
                    break;
                case (int)BuildingType.Furnace:
                    description = GameText.smelterCraft;
                    break;
                case (int)BuildingType.Armorsmith:
                    description = GameText.armorsmithCraft;
                    break;
                case (int)BuildingType.GamblingDen:
                    description = GameText.gamblingDenCraft;
                    break;
                case (int)BuildingType.Pit:
                    description = GameText.arenaCraft;
                    break;
                case (int)BuildingType.Longhouse:
                    description = GameText.longhouseCraft;
                    break;
                case (int)BuildingType.Well:
                    description = GameText.wellCraft;
                    break;
                case (int)BuildingType.WaterWorks:
                    description = GameText.waterWorksCraft;
                    break;
            }
            return description;
        }
        /// <summary>
        /// Returns the numeric half of the input line: the daily amount consumed followed by the
        /// current stock in parentheses for the seven consuming types, and "--" for all others.
        /// CalculateInputOuput runs first so that both numbers reflect the current manpower.
        /// </summary>
        public string GetCraftingInputDescriptionTwo()
        {
            string description = "";
            CalculateInputOuput();
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    description = "--";
                    break;
                case (int)BuildingType.Stable:
                    description = "--";
                    break;
                case (int)BuildingType.Weaponsmith:
                    description = "--";
                    break;
                case (int)BuildingType.Wateringhole:
                    description = "--";
                    break;
                case (int)BuildingType.Brewery:
                    // With 3 workers and 75 barley in stock, buildingInput is 60 and this yields
                    // "60 (75)". Any type added to the consuming list needs its own stock field
                    // here.
                    description = buildingInput + " (" + Lists.PlayerBaseList[0].inventoryBarley + ")";
                    break;
                case (int)BuildingType.Hospital:
                    description = "--";
                    break;
                case (int)BuildingType.Vault:
                    description = "--";
                    break;
                case (int)BuildingType.SaltingShack:
                    description = "--";
                    break;
                case (int)BuildingType.Warehouse:
                    description = "--";
                    break;
                case (int)BuildingType.Barracks:
                    description = "--";
                    break;
                case (int)BuildingType.SiegeFactory:
                    description = "--";
                    break;
                case (int)BuildingType.Sweatshop:
                    description = buildingInput + " (" + Lists.PlayerBaseList[0].inventoryCotton + ")";
                    break;
                case (int)BuildingType.Butchershop:
                    description = buildingInput + " (" + Lists.PlayerBaseList[0].inventoryCattle + ")";
                    break;
                case (int)BuildingType.AmmoPress:
                    description = buildingInput + " (" + Lists.PlayerBaseList[0].inventorySaltpeter + ")";
                    break;
                case (int)BuildingType.MetalPress:
                    description = "--";
                    break;
                case (int)BuildingType.CounterfeitShop:
                    description = "--";
                    break;
                case (int)BuildingType.Brothel:
                    description = "--";
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    description = buildingInput + " (" + Lists.PlayerBaseList[0].inventoryGarbage + ")";
                    break;
                case (int)BuildingType.Tannery:
                    description = buildingInput + " (" + Lists.PlayerBaseList[0].inventoryHide + ")";
                    break;
                case (int)BuildingType.Furnace:
                    description = buildingInput + " (" + Lists.PlayerBaseList[0].inventoryScrap + ")";
                    break;
                case (int)BuildingType.Armorsmith:
                    description = "--";
                    break;
                case (int)BuildingType.GamblingDen:
                    description = "--";
                    break;
                case (int)BuildingType.Pit:
                    description = "--";
                    break;
                case (int)BuildingType.Longhouse:
                    description = "--";
                    break;
                case (int)BuildingType.Well:
                    description = "--";
                    break;
                case (int)BuildingType.WaterWorks:
                    description = "--";
                    break;
            }
            return description;
        }
        /// <summary>
        /// Returns the GameText label for what the building produces or grants. Like the input
        /// variant, it recalculates input and output before choosing the text.
        /// </summary>
        public string GetCraftingOutputDescription()
        {
            string description = "";
            CalculateInputOuput();
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    description = GameText.holdingPenCraft2;
                    break;
                case (int)BuildingType.Stable:
                    description = GameText.stableCraft2;
                    break;
                case (int)BuildingType.Weaponsmith:
                    description = GameText.weaponsmithCraft2;
                    break;
                case (int)BuildingType.Wateringhole:
                    description = GameText.wateringHoleCraft2;
                    break;
                case (int)BuildingType.Brewery:
                    description = GameText.breweryCraft2;
                    break;
                case (int)BuildingType.Hospital:
                    description = GameText.hospitalCraft2;
                    break;
                case (int)BuildingType.Vault:
                    description = GameText.vaultCraft2;
                    break;
                case (int)BuildingType.SaltingShack:
                    description = GameText.saltingShackCraft2;
                    break;
                case (int)BuildingType.Warehouse:
                    description = GameText.warehouseCraft2;
                    break;
                case (int)BuildingType.Barracks:
                    description = GameText.barracksCraft2;
                    break;
                case (int)BuildingType.SiegeFactory:
                    description = GameText.siegeFactoryCraft2;
                    break;
                case (int)BuildingType.Sweatshop:
                    description = GameText.sweatShopCraft2;
                    break;
                case (int)BuildingType.Butchershop:
                    description = GameText.butchersCraft2;
                    break;
                case (int)BuildingType.AmmoPress:
                    description = GameText.ammoPressCraft2;
                    break;
                case (int)BuildingType.MetalPress:
                    description = GameText.gunsmithCraft2;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    description = GameText.counterfeitShopCraft2;
                    break;
                case (int)BuildingType.Brothel:
                    description = GameText.brothelCraft2;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    description = GameText.plasticRecyclerCraft2;
                    break;
                case (int)BuildingType.Tannery:
                    description = GameText.tanneryCraft2;
                    break;
                case (int)BuildingType.Furnace:
                    description = GameText.smelterCraft2;
                    break;
                case (int)BuildingType.Armorsmith:
                    description = GameText.armorsmithCraft2;
                    break;
                case (int)BuildingType.GamblingDen:
                    description = GameText.gamblingDenCraft2;
                    break;
                case (int)BuildingType.Pit:
                    description = GameText.arenaCraft2;
                    break;
                case (int)BuildingType.Longhouse:
                    description = GameText.longhouseCraft2;
                    break;
                case (int)BuildingType.Well:
                    description = GameText.wellCraft2;
                    break;
                case (int)BuildingType.WaterWorks:
                    description = GameText.waterWorksCraft2;
                    break;
            }
            return description;
        }
        /// <summary>
        /// Returns the formatted output figure for the current manpower. Depending on the type, the
        /// number is shown as "+N", "N%", "+N%", "N/day" or "+N/day", where the day word comes from
        /// GameText.day. Because CalculateInputOuput runs first, a producer that lacks input shows
        /// 0, for example "0/day" for a Brewery without enough barley.
        /// </summary>
        public string GetCraftingOutputDescriptionTwo()
        {
            string description = "";
            CalculateInputOuput();
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    description = "--";
                    break;
                case (int)BuildingType.Stable:
                    // With 2 stable workers, buildingOutput is 40 and the text is "+40".
                    description = "+" + buildingOutput;
                    break;
                case (int)BuildingType.Weaponsmith:
                    description = buildingOutput + "%";
                    break;
                case (int)BuildingType.Wateringhole:
                    description = "+" + buildingOutput;
                    break;
                case (int)BuildingType.Brewery:
                    // With 3 workers and enough barley, this shows "60/day". It shows "0/day" once
                    // CheckBuildingCanCraft fails.
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.Hospital:
                    description = "--";
                    break;
                case (int)BuildingType.Vault:
                    description = buildingOutput + "%";
                    break;
                case (int)BuildingType.SaltingShack:
                    // Fixed text that does not depend on buildingOutput, because
                    // CalculateInputOuput has no formula for this type. WaterWorks below does the
                    // same.
                    description = "+50";
                    break;
                case (int)BuildingType.Warehouse:
                    description = "+" + buildingOutput;
                    break;
                case (int)BuildingType.Barracks:
                    // Shows the shared GameData.barracksBonus rather than a per-building number,
                    // since barracks output is not calculated from manpower here.
                    description = "+" + GameData.barracksBonus;
                    break;
                case (int)BuildingType.SiegeFactory:
                    description = "+" + buildingOutput + "%";
                    break;
                case (int)BuildingType.Sweatshop:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.Butchershop:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.AmmoPress:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.MetalPress:
                    description = "+" + buildingOutput + "%";
                    break;
                case (int)BuildingType.CounterfeitShop:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.Brothel:
                    description = "+" + buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.Tannery:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.Furnace:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.Armorsmith:
                    description = "+" + buildingOutput + "%";
                    break;
                case (int)BuildingType.GamblingDen:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.Pit:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.Longhouse:
                    // Plain number with no sign, percent or per-day suffix. With 4 workers this is
                    // "40".
                    description = buildingOutput.ToString();
                    break;
                case (int)BuildingType.Well:
                    description = buildingOutput + "/" + GameText.day;
                    break;
                case (int)BuildingType.WaterWorks:
                    description = "+50";
                    break;
            }
            return description;
        }
        /// <summary>
        /// Returns the short name of the resource the building adds to stock (beer, cloth, meat,
        /// ammo, chips, morale, plastic, leather, steel or water), and "" for types that produce no
        /// stock item. CounterfeitShop and GamblingDen both return the chips text.
        /// </summary>
        public string GetCraftingOutputDescriptionShort()
        {
            string description = "";
            CalculateInputOuput();
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    break;
                case (int)BuildingType.Stable:
                    break;
                case (int)BuildingType.Weaponsmith:
                    break;
                case (int)BuildingType.Wateringhole:
                    break;
                case (int)BuildingType.Brewery:
                    description = GameText.beer;
                    break;
                case (int)BuildingType.Hospital:
                    break;
                case (int)BuildingType.Vault:
                    break;
                case (int)BuildingType.SaltingShack:
                   
                    break;
                case (int)BuildingType.Warehouse:
                   
                    break;
                case (int)BuildingType.Barracks:
                    break;
                case (int)BuildingType.SiegeFactory:
                    break;
                case (int)BuildingType.Sweatshop:
                    description = GameText.cloth;
                    break;
                case (int)BuildingType.Butchershop:
                    description = GameText.meat;
                    break;
                case (int)BuildingType.AmmoPress:
                    description = GameText.ammo;
                    break;
                case (int)BuildingType.MetalPress:
                   
                    break;
                case (int)BuildingType.CounterfeitShop:
                    description = GameText.chips;
                    break;
                case (int)BuildingType.Brothel:
                    description = GameText.morale;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    description = GameText.plastic;
                    break;
                case (int)BuildingType.Tannery:
                    description = GameText.leather;
                    break;
                case (int)BuildingType.Furnace:
                    description = GameText.steel;
                    break;
                case (int)BuildingType.Armorsmith:
                    break;
                case (int)BuildingType.GamblingDen:
                    description = GameText.chips;
                    break;
                case (int)BuildingType.Pit:
                    break;
                case (int)BuildingType.Longhouse:
                    break;
                case (int)BuildingType.Well:
                    description = GameText.water;
                    break;
                case (int)BuildingType.WaterWorks:
                    break;
            }
            return description;
        }
        /// <summary>
        /// Derives buildingInput and buildingOutput from manpowerAssigned with a fixed multiplier
        /// per type. For example, 3 workers give a Brewery input 60 and output 60, a Butchershop
        /// input 3 and output 120, a CounterfeitShop output 300 and a Well output 45. HoldingPen,
        /// Hospital, SaltingShack, Barracks and WaterWorks have no formula, so their fields keep
        /// their old values.
        /// </summary>
        public void CalculateInputOuput()
        {
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    break;

                case (int)BuildingType.Stable:
                    buildingOutput = manpowerAssigned * 20;
                    break;
                case (int)BuildingType.Weaponsmith:
                    buildingOutput = manpowerAssigned * 10;
                    break;
                case (int)BuildingType.Wateringhole:
                    buildingOutput = manpowerAssigned;
                    break;
                case (int)BuildingType.Brewery:
                    // The input is set next to the output so that CheckBuildingCanCraft, run at
                    // the end of this method, tests the new demand rather than one left over from
                    // a previous manpower level.
                    buildingInput = manpowerAssigned * 20;
                    buildingOutput = manpowerAssigned * 20;
                    break;
                case (int)BuildingType.Hospital:
                    break;
                case (int)BuildingType.Vault:
                    buildingOutput = manpowerAssigned * 20;
                    break;
                case (int)BuildingType.SaltingShack:
                    break;
                case (int)BuildingType.Warehouse:
                    buildingOutput = manpowerAssigned * 50;
                    break;
                case (int)BuildingType.Barracks:
                    break;
                case (int)BuildingType.SiegeFactory:
                    buildingOutput = manpowerAssigned * 10;
                    break;
                case (int)BuildingType.Sweatshop:
                    buildingInput = manpowerAssigned * 20;
                    buildingOutput = manpowerAssigned * 20;
                    break;
                case (int)BuildingType.Butchershop:
                    // The Butchershop consumes one animal per worker but yields 40 meat per
                    // worker, so 2 workers need 2 animals and give 80 meat.
                    buildingInput = manpowerAssigned;
                    buildingOutput = manpowerAssigned * 40;

                    break;
                case (int)BuildingType.AmmoPress:
                    buildingInput = manpowerAssigned * 20;
                    buildingOutput = manpowerAssigned * 20;
                    break;
                case (int)BuildingType.MetalPress:
                    buildingOutput = manpowerAssigned * 10;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    buildingOutput = manpowerAssigned * 100;
                    break;
                case (int)BuildingType.Brothel:
                    buildingOutput = manpowerAssigned * 2;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    buildingInput = manpowerAssigned * 20;
                    buildingOutput = manpowerAssigned * 20;

                    break;
                case (int)BuildingType.Tannery:
                    buildingInput = manpowerAssigned * 20;
                    buildingOutput = manpowerAssigned * 20;

                    break;
                case (int)BuildingType.Furnace:
                    buildingInput = manpowerAssigned * 20;
                    buildingOutput = manpowerAssigned * 20;

                    break;
                case (int)BuildingType.Armorsmith:
                    buildingOutput = manpowerAssigned * 10;
                    break;
                case (int)BuildingType.GamblingDen:
                    buildingOutput = manpowerAssigned * 100;
                    break;
                case (int)BuildingType.Pit:
                    buildingOutput = manpowerAssigned * 50;
                    break;
                case (int)BuildingType.Longhouse:
                    buildingOutput = manpowerAssigned * 10;
                    break;
                case (int)BuildingType.Well:
                    buildingOutput = manpowerAssigned * 15;
                    break;
                case (int)BuildingType.WaterWorks:
                    break;
                default:
                    break;
            }
            // This has to run after the switch because CheckBuildingCanCraft reads the
            // buildingInput assigned just above. With 50 barley and a Brewery input of 60, the
            // check fails and buildingOutput becomes 0 while buildingInput stays 60. Only the
            // output is cleared.
            if(!CheckBuildingCanCraft())
            {
                buildingOutput = 0;
            }
        }
        /// <summary>
        /// Build gate. Every type needs at least GameData.woodRequired wood and
        /// GameData.scrapRequired scrap in Lists.PlayerBaseList[0], and the sixteen specialist
        /// types also need their PlayerOperation.has flag. An unmatched type number returns false.
        /// BuildBuilding spends the same two amounts, so this check and that payment must stay in
        /// step.
        /// </summary>
        public bool CheckBuildingCanBuild()
        {
            bool cancraft = false;
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    // Both comparisons use >=, so stock exactly equal to the requirement is
                    // enough. For example, with 100 wood needed and 100 wood held, building is
                    // allowed.
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;

                case (int)BuildingType.Stable:
                    // The stock test is shared by all types; this third condition is the Stable's
                    // specialist requirement, matching the true entry in GetSpecialistRequired.
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasStablehand)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Weaponsmith:

                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasWeaponsmith)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Wateringhole:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Brewery:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasBrewer)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Hospital:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasSurgeon)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Vault:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.SaltingShack:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasPreserver)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Warehouse:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Barracks:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.SiegeFactory:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasEngineer)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Sweatshop:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasStitcher)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Butchershop:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasButcher)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.AmmoPress:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasChemist)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.MetalPress:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasGunsmith)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.CounterfeitShop:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasCoiner)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Brothel:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasMadame)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasPlastician)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Tannery:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasTanner)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Furnace:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasScrapSmelter)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Armorsmith:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired && PlayerOperation.hasArmorsmith)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.GamblingDen:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break; ;
                case (int)BuildingType.Pit:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Longhouse:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.Well:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;
                case (int)BuildingType.WaterWorks:
                    if (Lists.PlayerBaseList[0].inventoryWood >= GameData.woodRequired && Lists.PlayerBaseList[0].inventoryScrap >= GameData.scrapRequired)
                    {
                        cancraft = true;
                    }
                    break;
            }
            return cancraft;
        }
        /// <summary>
        /// Starts construction. It resets the countdown to the full build time, applies the time
        /// bonuses, fires the Brewery achievement, and then pays the wood and scrap. Stock is not
        /// checked here, so calling it while CheckBuildingCanBuild is false would leave wood or
        /// scrap below zero, because nothing clamps the subtraction.
        /// </summary>
        public void BuildBuilding()
        {
            // This has to come before ConstructionBonuses: the bonuses subtract from the
            // countdown, and assigning afterwards would erase them.
            buildTimeHoursCountdown = buildTimeHours;
            ConstructionBonuses();
            if (buildingType == (int)BuildingType.Brewery)
            {
                // Calls SteamAchievements.instance to activate the achievement with this id, and
                // only when a Brewery is started. Any id change has to match the achievement
                // defined for the game.
                SteamAchievements.instance.ActivateAchievement("NEW_ACHIEVEMENT_2_7");
            }
            // The cost is the same flat GameData amount for every building type, taken from the
            // first player base.
            Lists.PlayerBaseList[0].inventoryWood -= GameData.woodRequired;
            Lists.PlayerBaseList[0].inventoryScrap -= GameData.scrapRequired;
        }
        /// <summary>
        /// Shortens buildTimeHoursCountdown by three stacked reductions: the carpenter bonus when
        /// PlayerOperation.hasCarpenter is set, GameData.lb15 when
        /// PlayerOperation.CheckLawAdopted(15) reports true, and organizationLevel times
        /// GameData.leadership3 in every case. For example, a 30-hour build with a 5-hour carpenter
        /// bonus, no law and level 2 at 3 hours per level ends at 30 - 5 - 6 = 19 hours. Nothing
        /// here stops the result at zero.
        /// </summary>
        public void ConstructionBonuses()
        {
            if (PlayerOperation.hasCarpenter)
            {
                int carpenterBonus = GameData.carptenterBonus;
                buildTimeHoursCountdown -= carpenterBonus;
            }
            if (PlayerOperation.CheckLawAdopted(15))
            {
                int lb = GameData.lb15;
                buildTimeHoursCountdown -= lb;
            }
            // This step has no condition, so organizationLevel 0 removes nothing and each extra
            // level removes another GameData.leadership3 hours.
            int leadershipBonus = PlayerOperation.OrganizationPlayerCharacter.organizationLevel * GameData.leadership3;
            buildTimeHoursCountdown -= leadershipBonus;
        }
        /// <summary>
        /// Finishes construction. It sets the matching has flag on the hideout passed in, runs
        /// per-type side effects, and then, for every type, adds this building to
        /// Lists.PlayerBaseList[0].BuildingsNews, writes a BuildingComplete journal entry with
        /// GetName(), and plays other-sound 0. Stable, Brewery, Vault, Warehouse, Sweatshop,
        /// Butchershop, AmmoPress, PlasticsRecycler, Tannery, Furnace and Well have no case and so
        /// set no flag here.
        /// </summary>
        public void CompleteBuilding(RaiderHideout _base)
        {
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    _base.hasHoldingPen = true;
                    break;
                case (int)BuildingType.Weaponsmith:
                    _base.hasWeaponsmithBuilding = true;
                    break;
                case (int)BuildingType.Wateringhole:
                    _base.hasTavernBuilding = true;
                    // Besides setting its flag, finishing a watering hole has the first player
                    // base produce a fresh set of recruits straight away.
                    Lists.PlayerBaseList[0].GenerateRecruits();
                    break;
                case (int)BuildingType.Hospital:
                    _base.hasHospitalBuilding = true;
                    // Completing a hospital clears every disease through
                    // PlayerOperation.RemoveAllDiseases at the moment of completion, in addition
                    // to setting the hideout flag.
                    PlayerOperation.RemoveAllDiseases();
                    break;
                case (int)BuildingType.SaltingShack:
                    _base.hasSaltShackBuilding = true;
                    break;
                case (int)BuildingType.Barracks:
                    _base.hasBarracksBuilding = true;
                    break;
                case (int)BuildingType.SiegeFactory:
                    _base.hasSiegeFactory = true;
                    // Creates a Recipe and initializes it as the Siege recipe type with the
                    // arguments 160 and 0, after the siege factory flag is set.
                    Recipe siege = new Recipe();
                    siege.InitializeRecipe((int)Recipe.RecipeTypeList.List.Siege, 160, 0);
                    break;
                case (int)BuildingType.MetalPress:
                    _base.hasMetalPressBuilding = true;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    _base.hasCounterfeitBuilding = true;
                    break;
                case (int)BuildingType.Brothel:
                    _base.hasBrothelBuilding = true;
                    break;
                case (int)BuildingType.Armorsmith:
                    _base.hasArmorsmithBuilding = true;
                    break;
                case (int)BuildingType.GamblingDen:
                    _base.hasGamblingDenBuilding = true;
                    break;
                case (int)BuildingType.Pit:
                    _base.hasFightPitBuilding = true;
                    break;
                case (int)BuildingType.Longhouse:
                    // The Longhouse sets no hideout flag. Instead, it adds
                    // GameData.longHouseLeadershipPoints to the player character's
                    // leadershipPoints once, on completion.
                    PlayerOperation.OrganizationPlayerCharacter.leadershipPoints += GameData.longHouseLeadershipPoints;
                    break;
                case (int)BuildingType.WaterWorks:
                    _base.hasWaterWorks = true;
                    break;
            }
            // Runs after the switch for every type, including types with no case, so each
            // completed building is listed, journaled by its display name, and announced with a
            // sound.
            Lists.PlayerBaseList[0].BuildingsNews.Add(this);
            News.AddOtherJournal((int)Journal.JournalTypeList.List.BuildingComplete, GetName(), 0);
            GameSounds.instance.PlayOther(0);
        }
        /// <summary>
        /// Reports whether the building has the input stock its current buildingInput demands. It
        /// compares against the stored field, so the result is only up to date right after
        /// CalculateInputOuput has set the input. Types with no consumed input return true, and an
        /// unmatched number returns false.
        /// </summary>
        public bool CheckBuildingCanCraft()
        {
            bool canCraft = false;
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    canCraft = true;
                    break;

                case (int)BuildingType.Stable:
                    canCraft = true;
                    break;
                case (int)BuildingType.Weaponsmith:
                    canCraft = true;
                    break;
                case (int)BuildingType.Wateringhole:
                    if (Lists.PlayerBaseList[0].inventoryBeer >= buildingInput)
                    {
                        canCraft = true;
                    }
                    break;
                case (int)BuildingType.Brewery:
                    // With buildingInput 60, 60 barley passes and 59 fails, because the comparison
                    // is >=.
                    if (Lists.PlayerBaseList[0].inventoryBarley >= buildingInput)
                    {
                        canCraft = true;
                    }
                    break;
                case (int)BuildingType.Hospital:
                    canCraft = true;
                    break;
                case (int)BuildingType.Vault:
                    canCraft = true;
                    break;
                case (int)BuildingType.SaltingShack:
                    canCraft = true;
                    break;
                case (int)BuildingType.Warehouse:
                    canCraft = true;
                    break;
                case (int)BuildingType.Barracks:
                    canCraft = true;
                    break;
                case (int)BuildingType.SiegeFactory:
                    canCraft = true;
                    break;
                case (int)BuildingType.Sweatshop:
                    if (Lists.PlayerBaseList[0].inventoryCotton >= buildingInput)
                    {
                        canCraft = true;
                    }
                    break;
                case (int)BuildingType.Butchershop:
                    if (Lists.PlayerBaseList[0].inventoryCattle >= buildingInput)
                    {
                        canCraft = true;
                    }
                    // Camels are an alternative source. With input 2, 1 cattle and 5 camels, the
                    // check still passes if PlayerOperation.allowButcheringOfCamels is set, and
                    // BuildingDailyCraft then draws on the camels.
                    if (PlayerOperation.allowButcheringOfCamels && Lists.PlayerBaseList[0].inventoryCamels >= buildingInput)
                    {
                        canCraft = true;
                    }
                    break;
                case (int)BuildingType.AmmoPress:
                    if (Lists.PlayerBaseList[0].inventorySaltpeter >= buildingInput)
                    {
                        canCraft = true;
                    }
                    break;
                case (int)BuildingType.MetalPress:
                    canCraft = true;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    canCraft = true;
                    break;
                case (int)BuildingType.Brothel:
                    canCraft = true;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    if (Lists.PlayerBaseList[0].inventoryGarbage >= buildingInput)
                    {
                        canCraft = true;
                    }
                    break;
                case (int)BuildingType.Tannery:
                    if (Lists.PlayerBaseList[0].inventoryHide >= buildingInput)
                    {
                        canCraft = true;
                    }
                    break;
                case (int)BuildingType.Furnace:
                    // The Furnace consumes scrap, which is the same pile that
                    // CheckBuildingCanBuild and BuildBuilding use as construction cost, so
                    // smelting and building compete for it.
                    if (Lists.PlayerBaseList[0].inventoryScrap >= buildingInput)
                    {
                        canCraft = true;
                    }
                    break;
                case (int)BuildingType.Armorsmith:
                    canCraft = true;
                    break;
                case (int)BuildingType.GamblingDen:
                    canCraft = true;
                    break;
                case (int)BuildingType.Pit:
                    canCraft = true;
                    break;
                case (int)BuildingType.Longhouse:
                    canCraft = true;
                    break;
                case (int)BuildingType.Well:
                    canCraft = true;
                    break;
                case (int)BuildingType.WaterWorks:
                    canCraft = true;
                    break;
            }
            return canCraft;
        }
        /// <summary>
        /// Applies one day of production using the stored buildingInput and buildingOutput without
        /// recalculating them, so CalculateInputOuput must run before it to reflect current
        /// manpower and stock. Stock producers add output, subtract input, clamp both piles to 0
        /// through PlayerOperation.CalculateResourceCapacity(), and add the output to a produced
        /// counter. Chip producers only act on nonzero output. Types that give lasting bonuses do
        /// nothing here.
        /// </summary>
        public void BuildingDailyCraft()
        {
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    break;
                case (int)BuildingType.Stable:
                    break;
                case (int)BuildingType.Weaponsmith:
                    break;
                case (int)BuildingType.Wateringhole:
                    break;
                case (int)BuildingType.Brewery:
                    // Output is added and input subtracted before clamping, so anything above
                    // capacity is discarded. For example, 490 beer plus 60 at a capacity of 500
                    // leaves 500.
                    Lists.PlayerBaseList[0].inventoryBeer += buildingOutput;
                    Lists.PlayerBaseList[0].inventoryBarley -= buildingInput;
                    Lists.PlayerBaseList[0].inventoryBarley = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryBarley, 0, PlayerOperation.CalculateResourceCapacity());
                    Lists.PlayerBaseList[0].inventoryBeer = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryBeer, 0, PlayerOperation.CalculateResourceCapacity());
                    // The produced total grows by the full buildingOutput even when the clamp just
                    // above discarded part of it, so it counts production rather than stock
                    // gained.
                    PlayerOperation.beerProduced += buildingOutput;
                    break;
                case (int)BuildingType.Hospital:
                    break;
                case (int)BuildingType.Vault:
                    break;
                case (int)BuildingType.SaltingShack:
                    break;
                case (int)BuildingType.Warehouse:
                    break;
                case (int)BuildingType.Barracks:
                    break;
                case (int)BuildingType.SiegeFactory:
                    break;
                case (int)BuildingType.Sweatshop:
                    Lists.PlayerBaseList[0].inventoryCloth += buildingOutput;
                    Lists.PlayerBaseList[0].inventoryCotton -= buildingInput;
                    Lists.PlayerBaseList[0].inventoryCloth = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryCloth, 0, PlayerOperation.CalculateResourceCapacity());
                    Lists.PlayerBaseList[0].inventoryCotton = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryCotton, 0, PlayerOperation.CalculateResourceCapacity());
                    PlayerOperation.clothProduced += buildingOutput;
                    break;
                case (int)BuildingType.Butchershop:
                    // Cattle are used first, and camels only when cattle fall short and camel
                    // butchering is allowed. Only one pile is consumed per day, so with input 2, 1
                    // cattle and 5 camels, 2 camels are taken and the cattle are untouched.
                    if(Lists.PlayerBaseList[0].inventoryCattle >= buildingInput)
                    {
                        Lists.PlayerBaseList[0].inventoryMeat += buildingOutput;
                        Lists.PlayerBaseList[0].inventoryCattle -= buildingInput;
                        Lists.PlayerBaseList[0].inventoryMeat = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryMeat, 0, PlayerOperation.CalculateResourceCapacity());
                        Lists.PlayerBaseList[0].inventoryCattle = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryCattle, 0, PlayerOperation.CalculateResourceCapacity());
                        PlayerOperation.meatProduced += buildingOutput;
                    }
                    else if(PlayerOperation.allowButcheringOfCamels && Lists.PlayerBaseList[0].inventoryCamels >= buildingInput)
                    {
                        Lists.PlayerBaseList[0].inventoryMeat += buildingOutput;
                        Lists.PlayerBaseList[0].inventoryCamels -= buildingInput;
                        Lists.PlayerBaseList[0].inventoryMeat = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryMeat, 0, PlayerOperation.CalculateResourceCapacity());
                        Lists.PlayerBaseList[0].inventoryCamels = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryCamels, 0, PlayerOperation.CalculateResourceCapacity());
                        PlayerOperation.meatProduced += buildingOutput;
                    }

                    break;
                case (int)BuildingType.AmmoPress:
                    Lists.PlayerBaseList[0].inventoryAmmo += buildingOutput;
                    Lists.PlayerBaseList[0].inventorySaltpeter -= buildingInput;
                    Lists.PlayerBaseList[0].inventoryAmmo = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryAmmo, 0, PlayerOperation.CalculateResourceCapacity());
                    Lists.PlayerBaseList[0].inventorySaltpeter = Mathf.Clamp(Lists.PlayerBaseList[0].inventorySaltpeter, 0, PlayerOperation.CalculateResourceCapacity());
                    PlayerOperation.ammoProduced += buildingOutput;

                    break;
                case (int)BuildingType.MetalPress:
                    break;
                case (int)BuildingType.CounterfeitShop:
                    // The nonzero test skips days when the output was zeroed or no workers are
                    // assigned, so no empty transaction is logged and
                    // MiscGameData.counterfeitBuildingActive is only set after an actual payout.
                    // For example, 2 workers add 200 chips.
                    if (buildingOutput != 0)
                    {
                        PlayerOperation.AdjustChips(buildingOutput);
                        PlayerOperation.counterfeitEarnings += buildingOutput;
                        News.AddTransactions((int)News.Transactions.Counterfeit, buildingOutput, GameText.counterfeitShop);
                        MiscGameData.counterfeitBuildingActive = true;
                    }
                    break;
                case (int)BuildingType.Brothel:
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    Lists.PlayerBaseList[0].inventoryPlastic += buildingOutput;
                    Lists.PlayerBaseList[0].inventoryGarbage -= buildingInput;
                    Lists.PlayerBaseList[0].inventoryPlastic = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryPlastic, 0, PlayerOperation.CalculateResourceCapacity());
                    Lists.PlayerBaseList[0].inventoryGarbage = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryGarbage, 0, PlayerOperation.CalculateResourceCapacity());
                    PlayerOperation.plasticProduced += buildingOutput;
                    break;
                case (int)BuildingType.Tannery:
                    Lists.PlayerBaseList[0].inventoryLeather += buildingOutput;
                    Lists.PlayerBaseList[0].inventoryHide -= buildingInput;
                    Lists.PlayerBaseList[0].inventoryLeather = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryLeather, 0, PlayerOperation.CalculateResourceCapacity());
                    Lists.PlayerBaseList[0].inventoryHide = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryHide, 0, PlayerOperation.CalculateResourceCapacity());
                    PlayerOperation.leatherProduced += buildingOutput;
                    break;
                case (int)BuildingType.Furnace:
                    Lists.PlayerBaseList[0].inventorySteel += buildingOutput;
                    Lists.PlayerBaseList[0].inventoryScrap -= buildingInput;
                    Lists.PlayerBaseList[0].inventorySteel = Mathf.Clamp(Lists.PlayerBaseList[0].inventorySteel, 0, PlayerOperation.CalculateResourceCapacity());
                    Lists.PlayerBaseList[0].inventoryScrap = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryScrap, 0, PlayerOperation.CalculateResourceCapacity());
                    PlayerOperation.steelProduced += buildingOutput;
                    break;
                case (int)BuildingType.Armorsmith:
                    break;
                case (int)BuildingType.GamblingDen:
                    // Same pattern as the counterfeit shop: only a nonzero output adds chips,
                    // updates gamblingEarnings, records a transaction through News.AddTransactions
                    // and sets MiscGameData.gamblingDenActive.
                    if (buildingOutput != 0)
                    {
                        PlayerOperation.AdjustChips(buildingOutput);
                        PlayerOperation.gamblingEarnings += buildingOutput;
                        News.AddTransactions((int)News.Transactions.Counterfeit, buildingOutput, GameText.counterfeitShop);
                        MiscGameData.gamblingDenActive = true;
                    }
                    break;
                case (int)BuildingType.Pit:
                    break;
                case (int)BuildingType.Longhouse:
                    break;
                case (int)BuildingType.Well:
                    // The Well consumes nothing. Its counter is raised before the clamp, so
                    // waterProduced includes any water lost to the capacity limit.
                    Lists.PlayerBaseList[0].inventoryWater += buildingOutput;
                    PlayerOperation.waterProduced += buildingOutput;
                    Lists.PlayerBaseList[0].inventoryWater = Mathf.Clamp(Lists.PlayerBaseList[0].inventoryWater, 0, PlayerOperation.CalculateResourceCapacity());
                    break;
                case (int)BuildingType.WaterWorks:
                    break;
            }
        }
        /// <summary>
        /// Reports whether one more worker may be assigned. Converting buildings are blocked once
        /// their stored buildingInput plus manpowerAssigned times 20 reaches the stock of their
        /// input. HoldingPen, Hospital, SaltingShack, Barracks and WaterWorks never allow it, and
        /// an unmatched type number returns false.
        /// </summary>
        public bool CheckIfCanIncreaseManpower()
        {
            bool level = false;
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    level = false;
                    break;

                case (int)BuildingType.Stable:
                    level = true;
                    break;
                case (int)BuildingType.Weaponsmith:
                    level = true;
                    break;
                case (int)BuildingType.Wateringhole:
                    level = true;
                    break;
                case (int)BuildingType.Brewery:
                    // With manpowerAssigned 2 after a calculation, buildingInput is 40 and the sum
                    // is 80, so 80 barley or less returns false and 81 returns true. The result
                    // depends on CalculateInputOuput having run for the current manpower.
                    if ((buildingInput + (manpowerAssigned * 20)) >= Lists.PlayerBaseList[0].inventoryBarley)
                    {
                        level = false;
                    }
                    else
                    {
                        level = true;
                    }
                    break;
                case (int)BuildingType.Hospital:
                    level = false;
                    break;
                case (int)BuildingType.Vault:
                    level = true;
                    break;
                case (int)BuildingType.SaltingShack:
                    level = false;
                    break;
                case (int)BuildingType.Warehouse:
                    level = true;
                    break;
                case (int)BuildingType.Barracks:
                    level = false;
                    break;
                case (int)BuildingType.SiegeFactory:
                    level = true;
                    break;
                case (int)BuildingType.Sweatshop:
                    if ((buildingInput + (manpowerAssigned * 20)) >= Lists.PlayerBaseList[0].inventoryCotton)
                    {
                        level = false;
                    }
                    else
                    {
                        level = true;
                    }
                    break;
                case (int)BuildingType.Butchershop:
                    //special checks for requirements
                    level = false;
                    // Uses a strict less-than test against the stored input, so with input 3, 4
                    // cattle allow another worker and 3 do not. When camel butchering is enabled,
                    // enough camels also allow it even if cattle are short.
                    if (buildingInput < Lists.PlayerBaseList[0].inventoryCattle)
                    {
                        level = true;
                    }
                    if (PlayerOperation.allowButcheringOfCamels)
                    {
                        if(buildingInput < Lists.PlayerBaseList[0].inventoryCamels)
                        {
                            level = true;
                        }
                    }
                    break;
                case (int)BuildingType.AmmoPress:
                    if ((buildingInput + (manpowerAssigned * 20)) >= Lists.PlayerBaseList[0].inventorySaltpeter)
                    {
                        level = false;
                    }
                    else
                    {
                        level = true;
                    }
                    break;
                case (int)BuildingType.MetalPress:
                    level = true;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    level = true;
                    break;
                case (int)BuildingType.Brothel:
                    level = true;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    if ((buildingInput + (manpowerAssigned * 20)) >= Lists.PlayerBaseList[0].inventoryGarbage)
                    {
                        level = false;
                    }
                    else
                    {
                        level = true;
                    }
                    break;
                case (int)BuildingType.Tannery:
                    if ((buildingInput + (manpowerAssigned * 20)) >= Lists.PlayerBaseList[0].inventoryHide)
                    {
                        level = false;
                    }
                    else
                    {
                        level = true;
                    }
                    break;
                case (int)BuildingType.Furnace:
                    if ((buildingInput + (manpowerAssigned * 20)) >= Lists.PlayerBaseList[0].inventoryScrap)
                    {
                        level = false;
                    }
                    else
                    {
                        level = true;
                    }
                    break;
                case (int)BuildingType.Armorsmith:
                    level = true;
                    break;
                case (int)BuildingType.GamblingDen:
                    level = true;
                    break;
                case (int)BuildingType.Pit:
                    level = true;
                    break;
                case (int)BuildingType.Longhouse:
                    level = true;
                    break;
                case (int)BuildingType.Well:
                    level = true;
                    break;
                case (int)BuildingType.WaterWorks:
                    level = false;
                    break;
            }
            return level;
        }
        /// <summary>
        /// Reports whether a worker may be taken away. Most producers always allow it. HoldingPen,
        /// Hospital, SaltingShack, Barracks and WaterWorks never do, and an unmatched number
        /// returns false. Stable and Warehouse refuse when current stock would no longer fit under
        /// a reduced capacity.
        /// </summary>
        public bool CheckIfCanReduceManpower()
        {
            bool level = false;
            int resourceCount = 0;
            switch (buildingType)
            {
                case (int)BuildingType.HoldingPen:
                    level = false;
                    break;
                case (int)BuildingType.Stable:
                    // The threshold is the livestock capacity minus 4. With a capacity of 24 the
                    // limit is 20, so 21 cattle or 21 camels block the reduction, while 20 of each
                    // allow it.
                    resourceCount = PlayerOperation.CalculateLivestockCapacity() - 4;
                    if (Lists.PlayerBaseList[0].inventoryCamels > resourceCount || Lists.PlayerBaseList[0].inventoryCattle > resourceCount)
                    {
                        level = false;
                    }
                    else
                    {
                        level = true;
                    }
                    break;
                case (int)BuildingType.Weaponsmith:
                    level = true;
                    break;
                case (int)BuildingType.Wateringhole:
                    level = true;
                    break;
                case (int)BuildingType.Brewery:
                    level = true;
                    break;
                case (int)BuildingType.Hospital:
                    level = false;
                    break;
                case (int)BuildingType.Vault:
                    level = true;
                    break;
                case (int)BuildingType.SaltingShack:
                    level = false;
                    break;
                case (int)BuildingType.Warehouse:
                    // The threshold is resource capacity minus 50. With a capacity of 300 the
                    // limit is 250, and any of the ten listed piles above 250 blocks the
                    // reduction; beer already blocks at exactly 250. Piles not in the list, such
                    // as plastic, steel, leather or water, are not checked.
                    resourceCount = PlayerOperation.CalculateResourceCapacity() - 50;
                    if (Lists.PlayerBaseList[0].inventoryCotton > resourceCount || Lists.PlayerBaseList[0].inventoryWood > resourceCount ||
                        Lists.PlayerBaseList[0].inventoryScrap > resourceCount || Lists.PlayerBaseList[0].inventoryCattle > resourceCount ||
                        Lists.PlayerBaseList[0].inventoryBarley > resourceCount || Lists.PlayerBaseList[0].inventoryBeer >= resourceCount ||
                        Lists.PlayerBaseList[0].inventoryAmmo > resourceCount || Lists.PlayerBaseList[0].inventoryCloth > resourceCount ||
                        Lists.PlayerBaseList[0].inventoryMeat > resourceCount || Lists.PlayerBaseList[0].inventorySaltpeter > resourceCount)
                    {
                        level = false;
                    }
                    else
                    {
                        level = true;
                    }
                    break;
                case (int)BuildingType.Barracks:
                    level = false;
                    break;
                case (int)BuildingType.SiegeFactory:
                    level = true;
                    break;
                case (int)BuildingType.Sweatshop:
                    level = true;
                    break;
                case (int)BuildingType.Butchershop:
                    level = true;
                    break;
                case (int)BuildingType.AmmoPress:
                    level = true;
                    break;
                case (int)BuildingType.MetalPress:
                    level = true;
                    break;
                case (int)BuildingType.CounterfeitShop:
                    level = true;
                    break;
                case (int)BuildingType.Brothel:
                    level = true;
                    break;
                case (int)BuildingType.PlasticsRecycler:
                    level = true;
                    break;
                case (int)BuildingType.Tannery:
                    level = true;
                    break;
                case (int)BuildingType.Furnace:
                    level = true;
                    break;
                case (int)BuildingType.Armorsmith:
                    level = true;
                    break;
                case (int)BuildingType.GamblingDen:
                    level = true;
                    break;
                case (int)BuildingType.Pit:
                    level = true;
                    break;
                case (int)BuildingType.Longhouse:
                    level = true;
                    break;
                case (int)BuildingType.Well:
                    level = true;
                    break;
                case (int)BuildingType.WaterWorks:
                    level = false;
                    break;
            }
            return level;
        }
    }
