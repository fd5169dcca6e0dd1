/*
 * Runs the new-game setup screen. It shows the player character's stats, leadership skills,
 * portrait and banner from PlayerOperation.OrganizationPlayerCharacter and PlayerOperation. Button
 * clicks and dropdown choices become changes to that shared state and to the static GameData,
 * MiscGameData and WastelandVigilance settings. Each handler changes the shared data first, then
 * calls a Populate method that rewrites labels and recomputes which buttons can be clicked.
 * PopulateStartButton keeps the start button locked until both leadership and skill points are
 * spent. The start button runs WaitToStart, which locks the controls, waits two seconds and calls
 * StartNewGame to re-apply the dropdown settings and show the map.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static Raiders;
using System;

// The game setup screen, which handles the letting the player
// customize their expedition and the father of the player.
// Also responsive to the buttons in the script.
[System.Serializable]
public class GameSetupScreen : MonoBehaviour
{
    [Header("Images")]
    public Portrait Portrait;
    public Image Dice;
    public Image BannerPortrait;

    [Header("Labels")]
    public Text CharacterSectionLabel;
    public Text WastelandSectionLabel;
    public Text LeadershipLabel;
    public Text StatsLabel;
    public Text LeadershipPointsLabel;
    public Text StatsPointsLabel;
    public Text BannerLabel;
    public Text BannerDescriptionLabel;
    public Text LoadingLabel;

    [Header("Arrays")]
    public IconTextTwoColumns[] StatsLines;
    /// <summary>
    /// Twelve rows in the order negotiation, intimidation, determination, organization, logistics,
    /// subterfuge, mobilization, charisma, cruelty, motivation, greed, shrewdness.
    /// LeadershipButtons, LeadershipSubtractButtons and LeadershipComparisonLines follow the same
    /// order. The tooltip loop indexes LeadershipLines up to LeadershipButtons.Length, so
    /// LeadershipLines needs at least that many entries.
    /// </summary>
    public IconTextTwoColumns[] LeadershipLines;
    public Button[] StatButtons;
    public Button[] StatSubtractButtons;
    public Button[] LeadershipButtons;
    public Button[] LeadershipSubtractButtons;
    public Text[] StatsComparisonLines;
    public Text[] LeadershipComparisonLines;

    [Header("Buttons")]
    public Button StartButton;
    public Button NextBannerButton;
    public Button PreviousBannerButton;
    public Button NameDiceButton;
    public Button StatDiceButton;
    public Button BannerDiceButton;
    public Button NextPortraitButton;
    public Button PreviousPortraitButton;

    [Header("Dropdowns")]
    public Dropdown GenderDropdown;
    public Dropdown PhilosophyDropdown;
    public Dropdown AutoLevelDropdown;
    public Dropdown OriginDropdown;
    public Dropdown LootDropdown;
    public Dropdown FearDropdown;
    public Dropdown RecruitDropdown;
    public Dropdown ScavengeDropdown;
    public Dropdown AlertnessDropdown;
    public Dropdown BuildingDropdown;
    public Dropdown ConsumableDropdown;
    public Dropdown StartingEquipmentDropdown;
    public Dropdown SuccessionDropdown;
    public Dropdown EndGameDropdown;
    public Dropdown DifficultyDropdown;

    [Header("Map Seed")]
    public float randomMapSeed;
    public Text MapSeedLabel;
    /// <summary>
    /// Text typed here is checked only for length, by ChangeMapSeed and EnteringMapSeed, which
    /// write it to WorldMapHex.instance.sharableSeed.
    /// </summary>
    public InputField MapSeed;
    public Text MapSeedStatus;

    [Header("Names")]
    public InputField LeaderName;
    public InputField PartyName;

    // -----------------
    // SETUP FUNCTIONS
    // -----------------
    // This opens the setup screen, which entails changing the labels to match
    // what you're supposed to do, setting the dropdowns to their default position,
    // setting the interactivity to true, and populating the panels.
    public void Open()
    {
        // The portrait is built first from playerMale and playerName as they stand, before the
        // gender dropdown below is synced to the same flag.
        PopulatePortrait();

        // Mirrors the stored gender into the dropdown: 0 means male and 1 female, the same mapping
        // ChangeGender reads back. Assigning Dropdown.value through the property raises
        // onValueChanged when the value actually changes, so any handler bound to that event also
        // runs.
        if (PlayerOperation.OrganizationPlayerCharacter.playerMale == true)
        {
            GenderDropdown.value = 0;
        }
        else if (PlayerOperation.OrganizationPlayerCharacter.playerMale == false)
        {
            GenderDropdown.value = 1;
        }

        // Each Populate call ends with PopulateStartButton, so the start button's state and
        // listener are refreshed several times during Open. PopulateStartButton removes old
        // listeners first, so these repeated calls do not stack handlers.
        PopulateLeadershipContainer();
        PopulateStatsContainer();
        PopulateTotemContainer();

        GenderDropdown.interactable = true;
        PhilosophyDropdown.interactable = true;
        AutoLevelDropdown.interactable = true;
        OriginDropdown.interactable = true;
        LootDropdown.interactable = true;
        FearDropdown.interactable = true;
        RecruitDropdown.interactable = true;
        ScavengeDropdown.interactable = true;
        AlertnessDropdown.interactable = true;
        BuildingDropdown.interactable = true;
        ConsumableDropdown.interactable = true;
        StartingEquipmentDropdown.interactable = true;
        SuccessionDropdown.interactable = true;
        EndGameDropdown.interactable = true;
        DifficultyDropdown.interactable = true;

        NextBannerButton.interactable = true;
        PreviousBannerButton.interactable = true;
        NextPortraitButton.interactable = true;
        PreviousPortraitButton.interactable = true;
        NameDiceButton.interactable = true;
        StatDiceButton.interactable = true;
        BannerDiceButton.interactable = true;

        // Overwrites the first three option captions, so the end-game dropdown must have at least
        // three options. The order (0 long countdown, 1 short countdown, 2 never) matches the
        // branches in ChangeEndGameSetting.
        EndGameDropdown.options[0].text = GameData.expeditionCountdownLong + " " + GameText.daysMenu;
        EndGameDropdown.options[1].text = GameData.expeditionCountdownShort + " " + GameText.daysMenu;
        EndGameDropdown.options[2].text = GameText.never;

        // Applies the selected difficulty preset, which may rewrite nine of the individual
        // dropdowns, and pushes all nine of their values into the game settings.
        ChangeDifficultySetting();

        LoadingLabel.text = GameText.loading;
        // The loading label gets its text now but stays hidden until WaitToStart swaps it in for
        // the start button.
        LoadingLabel.gameObject.SetActive(false);

        MapSeedLabel.text = GameText.mapSeed + ":";
        // Clears any seed message left from an earlier visit; the stored sharableSeed itself is
        // not touched here.
        MapSeedStatus.text = "";

        PopulateStartButton();
    }

    // Populates the portrait container
    public void PopulatePortrait()
    {
        // Redraws the portrait for the current gender and copies the stored name into the name
        // field. It is called after every change to gender, portrait index or name.
        Portrait.BuildPortraitInitial(PlayerOperation.OrganizationPlayerCharacter.playerMale);
        LeaderName.text = PlayerOperation.OrganizationPlayerCharacter.playerName;
    }

    // Populates the expedition stat area
    public void PopulateStatsContainer()
    {
        StatsLabel.text = GameText.stats;
        // The remaining skill points appear in parentheses, so 3 points reads "(3)".
        StatsPointsLabel.text = "("+ PlayerOperation.OrganizationPlayerCharacter.skillPoints+")";

        StatsLines[0].Label.text = GameText.initiative + ": ";
        StatsLines[0].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.initiative.ToString();
        StatsLines[1].Label.text = GameText.hitPoints + ": ";
        // Hit points, stamina, hit chance, hit damage, critical chance and critical damage show
        // base plus the philosophy bonus from ChangePhilosophy. For example, base hit points of 50
        // with philosophy 2 shows 60. Armor and block chance show the bare value.
        StatsLines[1].LabelTwo.text = (PlayerOperation.OrganizationPlayerCharacter.hitPoints + PlayerOperation.OrganizationPlayerCharacter.hitPointsBonus).ToString();
        StatsLines[2].Label.text = GameText.armor + ": ";
        StatsLines[2].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.armorPoints.ToString();
        StatsLines[3].Label.text = GameText.stamina + ": ";
        StatsLines[3].LabelTwo.text = (PlayerOperation.OrganizationPlayerCharacter.stamina + PlayerOperation.OrganizationPlayerCharacter.staminaBonus).ToString();
        StatsLines[4].Label.text = GameText.hitChance + ": ";
        StatsLines[4].LabelTwo.text = (PlayerOperation.OrganizationPlayerCharacter.hitChance + PlayerOperation.OrganizationPlayerCharacter.hitChanceBonus) + "%";
        StatsLines[5].Label.text = GameText.hitDamage + ": ";
        StatsLines[5].LabelTwo.text = (PlayerOperation.OrganizationPlayerCharacter.hitDamage + PlayerOperation.OrganizationPlayerCharacter.hitDamageBonus).ToString();
        StatsLines[6].Label.text = GameText.criticalChance + ": ";
        StatsLines[6].LabelTwo.text = (PlayerOperation.OrganizationPlayerCharacter.criticalChance + PlayerOperation.OrganizationPlayerCharacter.criticalChanceBonus) + "%";
        StatsLines[7].Label.text = GameText.criticalDamage + ": ";
        // Critical damage and block chance are drawn as increments. A critical damage of 15 with a
        // bonus of 10 reads "+25", and a block chance of 5 reads "+5%".
        StatsLines[7].LabelTwo.text = "+" + (PlayerOperation.OrganizationPlayerCharacter.criticalDamage + PlayerOperation.OrganizationPlayerCharacter.criticalDamageBonus).ToString();
        StatsLines[8].Label.text = GameText.blockChance + ": ";
        StatsLines[8].LabelTwo.text = "+" + PlayerOperation.OrganizationPlayerCharacter.blockChance + "%";

        // A buy button is enabled only when skillPoints covers that stat's GameData cost; with 2
        // points left and an initiative cost of 3, the initiative button turns off. Armor,
        // stamina, hit chance, hit damage and critical chance also switch off once the base value
        // reaches its GameData maximum. That cap compares the base field without the philosophy
        // bonus. Initiative, hit points and critical damage have no cap here.
        if (PlayerOperation.OrganizationPlayerCharacter.skillPoints < GameData.initiativeCost)
        {
            StatButtons[0].interactable = false;
        }
        else
        {
            StatButtons[0].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.skillPoints < GameData.hitPointCost)
        {
            StatButtons[1].interactable = false;
        }
        else
        {
            StatButtons[1].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.armorPoints >= GameData.armorMaximum ||
            PlayerOperation.OrganizationPlayerCharacter.skillPoints < GameData.armorCost)
        {
            StatButtons[2].interactable = false;
        }
        else
        {
            StatButtons[2].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.stamina >= GameData.staminaMaximum ||
            PlayerOperation.OrganizationPlayerCharacter.skillPoints < GameData.staminaCost)
        {
            StatButtons[3].interactable = false;
        }
        else
        {
            StatButtons[3].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.hitChance >= GameData.hitChanceMaximum ||
            PlayerOperation.OrganizationPlayerCharacter.skillPoints < GameData.hitChanceCost)
        {
            StatButtons[4].interactable = false;
        }
        else
        {
            StatButtons[4].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.hitDamage >= GameData.hitDamageMaximum ||
            PlayerOperation.OrganizationPlayerCharacter.skillPoints < GameData.hitDamageCost)
        {
            StatButtons[5].interactable = false;
        }
        else
        {
            StatButtons[5].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.criticalChance >= GameData.criticalChanceMaximum ||
            PlayerOperation.OrganizationPlayerCharacter.skillPoints < GameData.criticalChanceCost)
        {
            StatButtons[6].interactable = false;
        }
        else
        {
            StatButtons[6].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.skillPoints < GameData.criticalDamageCost)
        {
            StatButtons[7].interactable = false;
        }
        else
        {
            StatButtons[7].interactable = true;
        }
        // Block chance can't be bought or refunded on this screen because both its buttons are
        // forced off. Its tooltip below still lists blockCost.
        StatButtons[8].interactable = false;

        // A stat subtract button is enabled only while the matching Temporary counter is nonzero.
        // RandomizeCharacter zeroes all eight counters, which disables every stat subtract button
        // on the next refresh.
        if (PlayerOperation.OrganizationPlayerCharacter.initiativeTemporary == 0)
        {
            StatSubtractButtons[0].interactable = false;
        }
        else
        {
            StatSubtractButtons[0].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.hitPointsTemporary == 0)
        {
            StatSubtractButtons[1].interactable = false;
        }
        else
        {
            StatSubtractButtons[1].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.armorPointsTemporary == 0)
        {
            StatSubtractButtons[2].interactable = false;
        }
        else
        {
            StatSubtractButtons[2].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.staminaTemporary == 0)
        {
            StatSubtractButtons[3].interactable = false;
        }
        else
        {
            StatSubtractButtons[3].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.hitChanceTemporary == 0)
        {
            StatSubtractButtons[4].interactable = false;
        }
        else
        {
            StatSubtractButtons[4].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.hitDamageTemporary == 0)
        {
            StatSubtractButtons[5].interactable = false;
        }
        else
        {
            StatSubtractButtons[5].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.criticalChanceTemporary == 0)
        {
            StatSubtractButtons[6].interactable = false;
        }
        else
        {
            StatSubtractButtons[6].interactable = true;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.criticalDamageTemporary == 0)
        {
            StatSubtractButtons[7].interactable = false;
        }
        else
        {
            StatSubtractButtons[7].interactable = true;
        }
        StatSubtractButtons[8].interactable = false;

        // Cost tooltips are rebuilt on every refresh. Each buy button needs a TooltipTrigger
        // component, because GetComponent returns null without one and the call then throws.
        StatButtons[0].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.initiativeCost);
        StatButtons[1].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.hitPointCost);
        StatButtons[2].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.armorCost);
        StatButtons[3].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.staminaCost);
        StatButtons[4].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.hitChanceCost);
        StatButtons[5].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.hitDamageCost);
        StatButtons[6].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.criticalChanceCost);
        StatButtons[7].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.criticalDamageCost);
        StatButtons[8].GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.cost + ": " + GameData.blockCost);

        // Spending or refunding skill points can change whether the game may start, so the start
        // button is rechecked after every stat refresh.
        PopulateStartButton();
    }

    // Populates the leadership container
    public void PopulateLeadershipContainer()
    {
        LeadershipLabel.text = GameText.leadership;
        // Leadership points appear in parentheses like the stat points, so 4 points reads "(4)".
        LeadershipPointsLabel.text = "(" + PlayerOperation.OrganizationPlayerCharacter.leadershipPoints + ")";

        LeadershipLines[0].Label.text = GameText.l0Name + ": ";
        // Each level is printed over a fixed "/10". That divisor is only text, and nothing in this
        // method limits levels to 10.
        LeadershipLines[0].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.negotiationLevel+ "/10";
        LeadershipLines[1].Label.text = GameText.l1Name + ": ";
        LeadershipLines[1].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.intimidationLevel+ "/10";
        LeadershipLines[2].Label.text = GameText.l2Name + ": ";
        LeadershipLines[2].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.determinationLevel+ "/10";
        LeadershipLines[3].Label.text = GameText.l3Name + ": ";
        LeadershipLines[3].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.organizationLevel+ "/10";
        LeadershipLines[4].Label.text = GameText.l4Name + ": ";
        LeadershipLines[4].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.logisticsLevel+ "/10";
        LeadershipLines[5].Label.text = GameText.l5Name + ": ";
        LeadershipLines[5].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.subterfugeLevel + "/10";
        LeadershipLines[6].Label.text = GameText.l6Name + ": ";
        LeadershipLines[6].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.mobilizationLevel+ "/10";
        LeadershipLines[7].Label.text = GameText.l7Name+ ": ";
        LeadershipLines[7].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.charismaLevel + "/10";
        LeadershipLines[8].Label.text = GameText.l8Name + ": ";
        LeadershipLines[8].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.crueltyLevel + "/10";
        LeadershipLines[9].Label.text = GameText.l9Name + ": ";
        LeadershipLines[9].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.motivationLevel + "/10";
        LeadershipLines[10].Label.text = GameText.l10Name + ": ";
        LeadershipLines[10].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.greedLevel + "/10";
        LeadershipLines[11].Label.text = GameText.l11Name + ": ";
        LeadershipLines[11].LabelTwo.text = PlayerOperation.OrganizationPlayerCharacter.shrewdnessLevel + "/10";

        // All add buttons switch on together whenever any leadership point is left and all switch
        // off at zero. No per-skill limit is checked here.
        for (int i = 0; i < LeadershipButtons.Length; i++)
        {
            if (PlayerOperation.OrganizationPlayerCharacter.leadershipPoints != 0)
            {
                LeadershipButtons[i].interactable = true;
            }
            else
            {
                LeadershipButtons[i].interactable = false;
            }
        }

        // A leadership subtract button is enabled only while its Temporary counter is nonzero.
        // ChangeOrigin zeroes these counters, so changing origin disables every leadership
        // subtract button.
        if (PlayerOperation.OrganizationPlayerCharacter.negotiationLevelTemporary != 0)
        {
            LeadershipSubtractButtons[0].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[0].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.intimidationLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[1].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[1].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.determinationLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[2].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[2].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.organizationLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[3].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[3].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.logisticsLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[4].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[4].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.subterfugeLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[5].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[5].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.mobilizationLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[6].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[6].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.charismaLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[7].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[7].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.crueltyLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[8].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[8].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.motivationLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[9].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[9].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.greedLevelTemporary!= 0)
        {
            LeadershipSubtractButtons[10].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[10].interactable = false;
        }
        if (PlayerOperation.OrganizationPlayerCharacter.shrewdnessLevelTemporary != 0)
        {
            LeadershipSubtractButtons[11].interactable = true;
        }
        else
        {
            LeadershipSubtractButtons[11].interactable = false;
        }

        int tooltipNumber = 700;	// This populates the tooltip numbers for all of the leadership types. When they're clicked on to toggle the bio
        for (int i = 0; i < LeadershipButtons.Length; i++)	// They will open the tooltip to give you a better idea of what the skill is.
        {
            // Both the icon and the label of row i get tooltip number 700 + i, so row 0 uses 700
            // and row 11 uses 711. Both objects need a TooltipTrigger component.
            LeadershipLines[i].Portrait.GetComponent<TooltipTrigger>().tooltipNumber = tooltipNumber;
            LeadershipLines[i].Label.GetComponent<TooltipTrigger>().tooltipNumber = tooltipNumber;
            tooltipNumber++;
        }

        PopulateStartButton();
    }

    // Populates the banner container
    public void PopulateTotemContainer()
    {
        BannerLabel.text = GameText.totem;

        // The sprite is picked directly by bannerNumber, so the index must lie between 0 and
        // Banners.Length - 1. NextBanner, PreviousBanner and RandomizeCharacter keep it in that
        // range.
        BannerPortrait.sprite = GameSprites.instance.Banners[PlayerOperation.bannerNumber];
        PartyName.text = PlayerOperation.organizationName;
        // The same description fills both the label and the banner image's tooltip, so the two
        // never disagree.
        BannerDescriptionLabel.text = PlayerOperation.GetBannerDescription();

        BannerPortrait.GetComponent<TooltipTrigger>().CustomTooltipMessage(PlayerOperation.GetBannerDescription());

        PopulateStartButton();
    }

    // Populates the start button, which will change the start button
    // depending on whether or not the game can be started.
    // if there are leadership or stat points left over, it won't let you start.
    public void PopulateStartButton()
    {
        // Clearing listeners before adding the single start listener stops the many calls to this
        // method from stacking handlers. Without it, one click would start WaitToStart once for
        // every earlier refresh.
        StartButton.onClick.RemoveAllListeners();
        StartButton.onClick.AddListener(() => { StartCoroutine(WaitToStart()); });

        // The game may start only when both pools are exactly zero. For example, 1 leadership
        // point and 0 skill points left keeps the button disabled with the tt29 tooltip; the
        // tooltip is cleared once both reach zero.
        if (PlayerOperation.OrganizationPlayerCharacter.leadershipPoints != 0 || PlayerOperation.OrganizationPlayerCharacter.skillPoints != 0)
        {
            StartButton.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.tt29);
            StartButton.interactable = false;
        }
        else
        {
            StartButton.GetComponent<TooltipTrigger>().CustomTooltipMessage("");
            StartButton.interactable = true;
        }
    }

    // ------------------
    // LEVELING FUNCTIONS
    // ------------------
    public void LevelUpStats(int _index)
    {
        // Changing the stat, and any skill point cost, is left to AddToStat; this method only
        // redraws afterwards. The buy button's interactable state, set in PopulateStatsContainer,
        // is what limits clicks to affordable stats.
        PlayerOperation.OrganizationPlayerCharacter.AddToStat(_index);
        PopulateStatsContainer();
    }
    public void LevelDownStats(int _index)
    {
        PlayerOperation.OrganizationPlayerCharacter.SubtractFromStat(_index);
        PopulateStatsContainer();
    }
    /// <summary>
    /// Unlike the stat path, the point is spent here: AddLeadershipLevel raises the skill and this
    /// method takes exactly one leadership point, so each level costs one point. The button can
    /// only be clicked while leadershipPoints is nonzero.
    /// </summary>
    public void LevelLeadership(int _index)
    {
        PlayerOperation.OrganizationPlayerCharacter.AddLeadershipLevel(_index);
        PlayerOperation.OrganizationPlayerCharacter.leadershipPoints--;

        PopulateLeadershipContainer();
    }
    /// <summary>
    /// Mirrors LevelLeadership: the level is removed and one point is returned. The subtract button
    /// can only be clicked while that skill's Temporary counter is nonzero.
    /// </summary>
    public void LevelDownLeadership(int _index)
    {
        PlayerOperation.OrganizationPlayerCharacter.SubtractLeadershipLevel(_index);
        PlayerOperation.OrganizationPlayerCharacter.leadershipPoints++;

        PopulateLeadershipContainer();
    }

    // -----------------
    // START SCREEN
    // -----------------
    public IEnumerator WaitToStart()
    {
        // The two-second music fade matches the two-second wait below, so StartNewGame runs as the
        // fade ends.
        MusicSounds.instance.FadeOutMusic(2.0f);

        // Every control that edits the character or the settings is locked before the wait, so
        // nothing can change between the click and StartNewGame reading the dropdowns.
        for (int i = 0; i < LeadershipButtons.Length; i++)
        {
            LeadershipButtons[i].interactable = false;
        }
        for (int i = 0; i < StatButtons.Length; i++)
        {
            StatButtons[i].interactable = false;
        }
        for (int i = 0; i < LeadershipSubtractButtons.Length; i++)
        {
            LeadershipSubtractButtons[i].interactable = false;
        }
        for (int i = 0; i < StatSubtractButtons.Length; i++)
        {
            StatSubtractButtons[i].interactable = false;
        }

        GenderDropdown.interactable = false;
        PhilosophyDropdown.interactable = false;
        AutoLevelDropdown.interactable = false;
        OriginDropdown.interactable = false;
        LootDropdown.interactable = false;
        RecruitDropdown.interactable = false;
        FearDropdown.interactable = false;
        ScavengeDropdown.interactable = false;
        AlertnessDropdown.interactable = false;
        BuildingDropdown.interactable = false;
        ConsumableDropdown.interactable = false;
        StartingEquipmentDropdown.interactable = false;
        SuccessionDropdown.interactable = false;
        EndGameDropdown.interactable = false;
        DifficultyDropdown.interactable = false;


        NextBannerButton.interactable = false;
        PreviousBannerButton.interactable = false;
        NextPortraitButton.interactable = false;
        PreviousPortraitButton.interactable = false;
        NameDiceButton.interactable = false;
        StatDiceButton.interactable = false;
        BannerDiceButton.interactable = false;

        // Hiding the start button stops a second click from launching a second coroutine; the
        // loading label takes its place.
        StartButton.gameObject.SetActive(false);
        LoadingLabel.gameObject.SetActive(true);

        // WaitForSeconds counts scaled game time, so this wait only completes while Time.timeScale
        // is above zero.
        yield return new WaitForSeconds(2.0f);

        StartNewGame();
        // isMainMenu is cleared only after StartNewGame has applied the settings and asked
        // ScreenController to show the map.
        GameData.isMainMenu = false;
    }

    // takes all the options you selected in the dropdowns, and then saves
    // it to the game data (float stuff) and the "MiscGameData" (other stuff)
    public void StartNewGame()
    {
		// Re-reads ten dropdowns into the static settings, so the stored values match the
		// dropdowns as the player left them. This includes succession, which
		// ChangeDifficultySetting does not apply. Gender, philosophy, origin and auto-level are
		// not re-read here; they take effect only through their own handlers.
		ChangeChipsSetting();
		ChangeFearSetting();
		ChangeRecruitSetting();
		ChangeScavengeSetting();
		ChangeAlertSetting();
		ChangeBuildingSetting();
		ChangeEquippedSetting();
		ChangeSuccessionSetting();
		ChangeConsumableSetting();
		ChangeEndGameSetting();

        // The fade screen is switched on before ShowMap. The tooltip is hidden so no setup tooltip
        // stays over the map.
        ScreenController.instance.FadeStartScreen.SetActive(true);
        ScreenController.instance.ShowMap();
        Tooltip.instance.HideToolTip();
    }

    // Moves left and right in the portrait section
    // and then populates it to show the new result.
    public void NextPortrait()
    {
        // Wraps forward: with 5 portraits, index 4 becomes 5, which equals Length and resets to 0.
        // The equality test assumes the index was already between 0 and Length - 1 for the current
        // gender's list.
        PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber++;

        if (PlayerOperation.OrganizationPlayerCharacter.playerMale)
        {
            if (PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber == GameSprites.instance.MalePortraits.Length)
            {
                PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber = 0;
            }
        }
        if (!PlayerOperation.OrganizationPlayerCharacter.playerMale)
        {
            if (PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber == GameSprites.instance.FemalePortraits.Length)
            {
                PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber = 0;
            }
        }
        PopulatePortrait();
    }
    public void PreviousPortrait()
    {
        // Wraps backward: index 0 becomes -1 and then the last index of the current gender's list,
        // for example 4 with 5 portraits.
        PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber--;

        if (PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber == -1)
        {
            if (PlayerOperation.OrganizationPlayerCharacter.playerMale)
            {
                PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber = GameSprites.instance.MalePortraits.Length - 1;
            }
            else
            {
                PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber = GameSprites.instance.FemalePortraits.Length - 1;
            }
        }

        PopulatePortrait();
    }

    // Moves left and right in the banner section
    // and then populates it to show the new result.
    public void NextBanner()
    {
        // Same wrap as the portraits but over Banners: the last index steps to Banners.Length and
        // goes back to 0.
        PlayerOperation.bannerNumber++;

        if (PlayerOperation.bannerNumber == GameSprites.instance.Banners.Length)
        {
            PlayerOperation.bannerNumber = 0;
        }
        PopulateTotemContainer();
    }
    public void PreviousBanner()
    {
        // Index 0 steps to -1 and wraps to the last banner, Banners.Length - 1.
        PlayerOperation.bannerNumber--;

        if (PlayerOperation.bannerNumber == -1)
        {
            PlayerOperation.bannerNumber = GameSprites.instance.Banners.Length - 1;
        }
        PopulateTotemContainer();
    }

    // These functions all change the values based on what you chose in the dropdowns,
    // and then usually populate the containers afterwards to update the UI with
    // all the new information.

    // Changes the gender of the protagonist.
    public void ChangeGender()
    {
        // Dropdown index 0 means male and any other index means female, matching how Open writes
        // the dropdown.
        if (GenderDropdown.value == 0)
        {
            PlayerOperation.OrganizationPlayerCharacter.playerMale = true;
        }
        else
        {
            PlayerOperation.OrganizationPlayerCharacter.playerMale = false;
        }
        // A new random portrait comes from the new gender's list, because the male and female
        // lists are indexed separately and may differ in length. Random.Range with int bounds
        // excludes the upper bound, so the result runs from 0 to Length - 1.
        if (PlayerOperation.OrganizationPlayerCharacter.playerMale)
        {
            PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber = UnityEngine.Random.Range(0, GameSprites.instance.MalePortraits.Length);
        }
        else
        {
            PlayerOperation.OrganizationPlayerCharacter.playerPortraitNumber = UnityEngine.Random.Range(0, GameSprites.instance.FemalePortraits.Length);
        }
        // Changing gender also replaces the leader's name with one from the matching generator,
        // discarding any name the player typed.
        if (PlayerOperation.OrganizationPlayerCharacter.playerMale)
        {
            PlayerOperation.OrganizationPlayerCharacter.playerName = NameGenerator.MaleNames();
        }
        else
        {
            PlayerOperation.OrganizationPlayerCharacter.playerName = NameGenerator.FemaleNames();
        }
        PopulatePortrait();
    }

    // Changes the philosophy, which changes the stats based on your choice.
    public void ChangePhilosophy()
    {
        // All six bonuses are zeroed first so switching philosophies never stacks them. Choosing 0
        // gives hit damage +5 and critical damage +10; switching to 2 clears those and gives hit
        // points +10 and stamina +1. Any value other than 0, 1 or 2 leaves every bonus at zero.
        PlayerOperation.OrganizationPlayerCharacter.hitPointsBonus = 0;
        PlayerOperation.OrganizationPlayerCharacter.staminaBonus = 0;
        PlayerOperation.OrganizationPlayerCharacter.hitChanceBonus = 0;
        PlayerOperation.OrganizationPlayerCharacter.hitDamageBonus = 0;
        PlayerOperation.OrganizationPlayerCharacter.criticalChanceBonus = 0;
        PlayerOperation.OrganizationPlayerCharacter.criticalDamageBonus = 0;

        if (PhilosophyDropdown.value == 0)
        {
            PlayerOperation.OrganizationPlayerCharacter.hitDamageBonus = 5;
            PlayerOperation.OrganizationPlayerCharacter.criticalDamageBonus = 10;
        }
        if (PhilosophyDropdown.value == 1)
        {
            PlayerOperation.OrganizationPlayerCharacter.hitChanceBonus = 5;
            PlayerOperation.OrganizationPlayerCharacter.criticalChanceBonus = 5;
        }
        if (PhilosophyDropdown.value == 2)
        {
            PlayerOperation.OrganizationPlayerCharacter.hitPointsBonus = 10;
            PlayerOperation.OrganizationPlayerCharacter.staminaBonus = 1;
        }
        // The stat panel is redrawn first to show the new totals. Then the comparison column is
        // filled with the numbers the branches above applied.
        PopulateStatsContainer();
        PopulateStatComparison(PhilosophyDropdown.value);
    }

    // This turns on or off auto-levelling, the automatic increases to the stats every level.
    public void ChangeAutoLevel()
    {
        // Starts from false, so any index other than 1 leaves auto-levelling off.
        MiscGameData.autoLevelAll = false;
        if (AutoLevelDropdown.value == 0)
        {
            MiscGameData.autoLevelAll = false;
        }
        if (AutoLevelDropdown.value == 1)
        {
            MiscGameData.autoLevelAll = true;
        }
    }

    // Handles the changes to which origin you have, and then populates the points you
    // have to match it. Of course, all the origins add two points to that skill, as a bonus.
    public void ChangeOrigin()
    {
        // Each of the two skills favoured by an origin gets this many levels for free; they don't
        // come out of leadershipPoints.
        int bonus = 2;

        // Changing origin restarts leadership allocation from scratch. The point pool goes back to
        // playerLeadershipPointsStart and every level and Temporary counter is zeroed, so points
        // spent earlier are returned.
        PlayerOperation.OrganizationPlayerCharacter.leadershipPoints = GameData.playerLeadershipPointsStart;
        PlayerOperation.OrganizationPlayerCharacter.negotiationLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.intimidationLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.determinationLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.organizationLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.logisticsLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.subterfugeLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.mobilizationLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.charismaLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.crueltyLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.motivationLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.greedLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.shrewdnessLevel = 0;
        PlayerOperation.OrganizationPlayerCharacter.crueltyLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.mobilizationLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.negotiationLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.intimidationLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.motivationLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.greedLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.disciplineLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.subterfugeLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.organizationLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.logisticsLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.determinationLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.charismaLevelTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.shrewdnessLevelTemporary = 0;

        // Origin 0, for example, sets organization and logistics to 2 each. The pairs here must
        // match the comparison lines that PopulateLeadershipComparison sets for the same origin.
        if (OriginDropdown.value == 0)
        {
            PlayerOperation.OrganizationPlayerCharacter.organizationLevel += bonus;
            PlayerOperation.OrganizationPlayerCharacter.logisticsLevel += bonus;
        }
        if (OriginDropdown.value == 1)
        {
            PlayerOperation.OrganizationPlayerCharacter.charismaLevel += bonus;
            PlayerOperation.OrganizationPlayerCharacter.negotiationLevel += bonus;
        }
        if (OriginDropdown.value == 2)
        {
            PlayerOperation.OrganizationPlayerCharacter.subterfugeLevel += bonus;
            PlayerOperation.OrganizationPlayerCharacter.greedLevel += bonus;
        }
        if (OriginDropdown.value == 3)
        {
            PlayerOperation.OrganizationPlayerCharacter.intimidationLevel += bonus;
            PlayerOperation.OrganizationPlayerCharacter.crueltyLevel += bonus;
        }
        if (OriginDropdown.value == 4)
        {
            PlayerOperation.OrganizationPlayerCharacter.determinationLevel += bonus;
            PlayerOperation.OrganizationPlayerCharacter.motivationLevel += bonus;
        }
        if (OriginDropdown.value == 5)
        {
            PlayerOperation.OrganizationPlayerCharacter.mobilizationLevel += bonus;
            PlayerOperation.OrganizationPlayerCharacter.shrewdnessLevel += bonus;
        }
        PopulateLeadershipContainer();
        PopulateLeadershipComparison(OriginDropdown.value, bonus);
    }

    // Populates the types of stats that will be produced with your choice of philosophy.
    public void PopulateStatComparison(int _philosophy)
    {
        // Every comparison line is cleared first so an earlier philosophy's numbers never linger.
        StatsComparisonLines[0].text = "";
        StatsComparisonLines[1].text = "";
        StatsComparisonLines[2].text = "";
        StatsComparisonLines[3].text = "";
        StatsComparisonLines[4].text = "";
        StatsComparisonLines[5].text = "";
        StatsComparisonLines[6].text = "";
        StatsComparisonLines[7].text = "";
        StatsComparisonLines[8].text = "";

        // Indexes follow StatsLines: case 0 marks hit damage (5) and critical damage (7), case 1
        // hit chance (4) and critical chance (6), case 2 hit points (1) and stamina (3). The text
        // is hard-coded, so it has to be kept equal to the bonuses in ChangePhilosophy by hand.
        switch (_philosophy)
        {
            case 0:
                StatsComparisonLines[5].text = "+5";
                StatsComparisonLines[7].text = "+10";
                break;
            case 1:
                StatsComparisonLines[4].text = "+5";
                StatsComparisonLines[6].text = "+5";
                break;
            case 2:
                StatsComparisonLines[1].text = "+10";
                StatsComparisonLines[3].text = "+1";
                break;
        }
    }

    // Populates the bonuses that go with whatever skills you've chosen in this case.
    public void PopulateLeadershipComparison(int _origin, int _amount)
    {
        // Every line is cleared first so only the chosen origin's two skills show a bonus.
        LeadershipComparisonLines[0].text = "";
        LeadershipComparisonLines[1].text = "";
        LeadershipComparisonLines[2].text = "";
        LeadershipComparisonLines[3].text = "";
        LeadershipComparisonLines[4].text = "";
        LeadershipComparisonLines[5].text = "";
        LeadershipComparisonLines[6].text = "";
        LeadershipComparisonLines[7].text = "";
        LeadershipComparisonLines[8].text = "";
        LeadershipComparisonLines[9].text = "";
        LeadershipComparisonLines[10].text = "";
        LeadershipComparisonLines[11].text = "";

        // Indexes follow LeadershipLines: origin 0 marks organization (3) and logistics (4), 1
        // negotiation (0) and charisma (7), 2 subterfuge (5) and greed (10), 3 intimidation (1)
        // and cruelty (8), 4 determination (2) and motivation (9), 5 mobilization (6) and
        // shrewdness (11). With the bonus of 2 from ChangeOrigin, each marked line reads "+2".
        switch (_origin)
        {
            case 0:
                LeadershipComparisonLines[3].text = "+" + _amount;
                LeadershipComparisonLines[4].text = "+" + _amount;
                break;
            case 1:
                LeadershipComparisonLines[0].text = "+" + _amount;
                LeadershipComparisonLines[7].text = "+" + _amount;
                break;
            case 2:
                LeadershipComparisonLines[5].text = "+" + _amount;
                LeadershipComparisonLines[10].text = "+" + _amount;
                break;
            case 3:
                LeadershipComparisonLines[1].text = "+" + _amount;
                LeadershipComparisonLines[8].text = "+" + _amount;
                break;
            case 4:
                LeadershipComparisonLines[2].text = "+" + _amount;
                LeadershipComparisonLines[9].text = "+" + _amount;
                break;
            case 5:
                LeadershipComparisonLines[6].text = "+" + _amount;
                LeadershipComparisonLines[11].text = "+" + _amount;
                break;
        }
    }

    // ------------------
    // RANDOMIZE FUNCTIONS
    // ------------------
    // these all randomize the different elements that you use to create your father and
    // expedition. This is to make it more of an easy experience
    public void RandomizeCharacter()
    {
        // CreateCharacter rebuilds the shared character. The screen then picks a banner index
        // between 0 and Banners.Length - 1 and a generated party name.
        PlayerOperation.OrganizationPlayerCharacter.CreateCharacter();
        PlayerOperation.bannerNumber = UnityEngine.Random.Range(0, GameSprites.instance.Banners.Length);
        PlayerOperation.organizationName = NameGenerator.PartyName();

        // The stat Temporary counters are zeroed so every stat subtract button starts disabled;
        // ChangeOrigin zeroes the leadership counters below.
        PlayerOperation.OrganizationPlayerCharacter.initiativeTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.hitPointsTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.armorPointsTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.staminaTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.hitChanceTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.hitDamageTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.criticalChanceTemporary = 0;
        PlayerOperation.OrganizationPlayerCharacter.criticalDamageTemporary = 0;

        // Random.Range with int bounds excludes the upper bound, so philosophy is drawn from 0 to
        // 3 and origin only from 0 to 2, and origins 3 to 5 never come up here. A philosophy of 3
        // gets no bonus in ChangePhilosophy. Both handlers are called directly after the dropdown
        // values are set.
        PhilosophyDropdown.value = UnityEngine.Random.Range(0, 4);
        ChangePhilosophy();
        OriginDropdown.value = UnityEngine.Random.Range(0, 3);
        ChangeOrigin();

        // ChangePhilosophy and ChangeOrigin already redrew their panels; these calls redraw
        // everything once more after the banner, name and counters have all changed.
        PopulatePortrait();
        PopulateStatsContainer();
        PopulateLeadershipContainer();
        PopulateTotemContainer();
    }
    public void RandomizePlayerName()
    {
        if (PlayerOperation.OrganizationPlayerCharacter.playerMale)
        {
            PlayerOperation.OrganizationPlayerCharacter.playerName = NameGenerator.MaleNames();
        }
        else
        {
            PlayerOperation.OrganizationPlayerCharacter.playerName = NameGenerator.FemaleNames();
        }
        // The new name reaches the screen through PopulatePortrait, which copies playerName into
        // the name field.
        PopulatePortrait();
    }
    public void RandomizePartyName()
    {
        PlayerOperation.organizationName = NameGenerator.PartyName();
        // The new party name reaches the screen through PopulateTotemContainer, which copies
        // organizationName into its field.
        PopulateTotemContainer();
    }

    // ------------------
    // DIFFF SETTING FUNCTIONS
    // ------------------
    // This is the top difficulty shorthand, where it will automatically switch the
    // difficulty settings.
    public void ChangeDifficultySetting()
    {
        // Indexes 0 and 1 are presets that overwrite nine of the individual dropdowns; any other
        // index leaves them as the player set them. Starting equipment is inverted: preset 0
        // selects 1, which turns equipOnStart on, and preset 1 selects 0. The succession dropdown
        // is not touched.
        if (DifficultyDropdown.value == 0)
        {
            LootDropdown.value = 0;
            FearDropdown.value = 0;
            ScavengeDropdown.value = 0;
            AlertnessDropdown.value = 0;
            BuildingDropdown.value = 0;
            ConsumableDropdown.value = 0;
            StartingEquipmentDropdown.value = 1;
            EndGameDropdown.value = 0;
            RecruitDropdown.value = 0;
        }
        if (DifficultyDropdown.value == 1)
        {
            LootDropdown.value = 1;
            FearDropdown.value = 1;
            ScavengeDropdown.value = 1;
            AlertnessDropdown.value = 1;
            BuildingDropdown.value = 1;
            ConsumableDropdown.value = 1;
            StartingEquipmentDropdown.value = 0;
            EndGameDropdown.value = 1;
            RecruitDropdown.value = 1;
        }
        // All nine settings are then applied whether or not a preset was chosen, so after this
        // call their game data matches the dropdowns. Succession is applied only by its own
        // handler and by StartNewGame.
        ChangeChipsSetting();
        ChangeFearSetting();
        ChangeRecruitSetting();
        ChangeScavengeSetting();
        ChangeAlertSetting();
        ChangeBuildingSetting();
        ChangeConsumableSetting();
        ChangeEquippedSetting();
        ChangeEndGameSetting();
    }

    // These all control the changing of different parts of the game's difficulty.
    // One changes how much loot you have,
    public void ChangeChipsSetting()
    {
        // Index 0 starts with 4000 chips and index 1 with 2000; any other index leaves
        // startingChipsAmount unchanged.
        if (LootDropdown.value == 0)
        {
            GameData.startingChipsAmount = 4000;
        }
        if (LootDropdown.value == 1)
        {
            GameData.startingChipsAmount = 2000;
        }
    }
    public void ChangeFearSetting()
    {
        // fearDivider is 1 for index 0 and 2 for index 1; other indexes keep the earlier value.
        if (FearDropdown.value == 0)
        {
            MiscGameData.fearDivider = 1;
        }
        if (FearDropdown.value == 1)
        {
            MiscGameData.fearDivider = 2;
        }
    }
    public void ChangeRecruitSetting()
    {
        // Index 0 turns improvedRaiders on and index 1 turns it off.
        if (RecruitDropdown.value == 0)
        {
            MiscGameData.improvedRaiders = true;
        }
        if (RecruitDropdown.value == 1)
        {
            MiscGameData.improvedRaiders = false;
        }
    }
    public void ChangeScavengeSetting()
    {
        // The multiplier is 2 for index 0 and 1 for index 1.
        if (ScavengeDropdown.value == 0)
        {
            MiscGameData.scavengeMultiplier = 2;
        }
        if (ScavengeDropdown.value == 1)
        {
            MiscGameData.scavengeMultiplier = 1;
        }
    }
    public void ChangeAlertSetting()
    {
        // alertnessDivider is 2 for index 0 and 1 for index 1.
        if (AlertnessDropdown.value == 0)
        {
            MiscGameData.alertnessDivider = 2;
        }
        if (AlertnessDropdown.value == 1)
        {
            MiscGameData.alertnessDivider = 1;
        }
    }
    public void ChangeBuildingSetting()
    {
        // buildingDivider is 2 for index 0 and 1 for index 1.
        if (BuildingDropdown.value == 0)
        {
            MiscGameData.buildingDivider = 2;
        }
        if (BuildingDropdown.value == 1)
        {
            MiscGameData.buildingDivider = 1;
        }
    }
    public void ChangeConsumableSetting()
    {
        // The multiplier is 4 for index 0 and 6 for index 1.
        if (ConsumableDropdown.value == 0)
        {
            MiscGameData.consumableMultiplier = 4;
        }
        if (ConsumableDropdown.value == 1)
        {
            MiscGameData.consumableMultiplier = 6;
        }
        // consumableAmount is reset to 1 before the multiply, so it always ends equal to the
        // multiplier (4 or 6) and repeated calls never compound it.
        MiscGameData.consumableAmount = 1;
        MiscGameData.consumableAmount *= MiscGameData.consumableMultiplier;
    }
    public void ChangeSuccessionSetting()
    {
        // Index 0 allows succession and index 1 forbids it.
        if (SuccessionDropdown.value == 0)
        {
            MiscGameData.successionAllowed = true;
        }
        if (SuccessionDropdown.value == 1)
        {
            MiscGameData.successionAllowed = false;
        }
    }
    public void ChangeEquippedSetting()
    {
        // Index 0 leaves equipOnStart false and index 1 sets it true, which is why the presets in
        // ChangeDifficultySetting pick these indexes the other way round.
        if (StartingEquipmentDropdown.value == 0)
        {
            MiscGameData.equipOnStart = false;
        }
        if (StartingEquipmentDropdown.value == 1)
        {
            MiscGameData.equipOnStart = true;
        }
    }
    public void ChangeEndGameSetting()
    {
        // noEndGameEvent is cleared first so only index 2 turns it on. Index 0 sets the arrival
        // countdown to the long value and 1 to the short one, while index 2 leaves
        // countdownUntilArrival as it was. These indexes match the captions Open writes.
        MiscGameData.noEndGameEvent = false;
        if (EndGameDropdown.value == 0)
        {
            WastelandVigilance.countdownUntilArrival = GameData.expeditionCountdownLong;
        }
        if (EndGameDropdown.value == 1)
        {
            WastelandVigilance.countdownUntilArrival = GameData.expeditionCountdownShort;
        }
        if (EndGameDropdown.value == 2)
        {
            MiscGameData.noEndGameEvent = true;
        }
    }

    // this stuff changes the player or party name to match what's entered in
    // the field.
    public void ChangeCharacterName()
    {
        GameSounds.instance.PlaySmallButton();
        // The typed text is stored as it is, with no length or empty check.
        PlayerOperation.OrganizationPlayerCharacter.playerName = LeaderName.text;
    }
    public void ChangePartyName()
    {
        GameSounds.instance.PlaySmallButton();
        // As with the leader name, the field's text is stored unchecked, and RandomizePartyName or
        // RandomizeCharacter can later overwrite it.
        PlayerOperation.organizationName = PartyName.text;
    }

    // This is where the map seed information is stored, and checks to see if
    // the map seed is the appropriate length, and if it is it will save it as a
    // sharable seed and change the UI appropriately.
    public void ChangeMapSeed()
    {
        GameSounds.instance.PlaySmallButton();

        // Only the length is checked: any text of exactly 10 characters is accepted as the seed.
        // Any other length, including empty, clears sharableSeed and shows the failure message.
        if (MapSeed.text.Length == 10)
        {
            MapSeedStatus.text = GameText.seedSuccess;
            WorldMapHex.instance.sharableSeed = MapSeed.text;
        }
        else
        {
            MapSeedStatus.text = GameText.seedFailure;
            WorldMapHex.instance.sharableSeed = "";
        }
        Debug.Log("Map Seed: " + WorldMapHex.instance.sharableSeed);
    }
    public void EnteringMapSeed()
    {
        // Same length rule as ChangeMapSeed, but a wrong length only clears the status text
        // instead of showing the failure message, and the button sound plays only for a valid
        // seed.
        if (MapSeed.text.Length == 10)
        {
            GameSounds.instance.PlaySmallButton();
            MapSeedStatus.text = GameText.seedSuccess;
            WorldMapHex.instance.sharableSeed = MapSeed.text;
        }
        else
        {
            MapSeedStatus.text = "";
            WorldMapHex.instance.sharableSeed = "";
        }
    }

    // goes back to the startscreen
    public void Close()
    {
        // This method undoes nothing itself; every edit on the screen was already written to
        // shared data as it was made.
        ScreenController.instance.PrepareGameUIBeforeStart();
    }
}
