/*
 * Runs the arena selection panel. The player picks a raider from Lists.PlayerUnits and pits them
 * either against a second player unit or, in settlement fight-pit mode, against generated
 * Mercenary opponents with an optional chip bet. Open resets the mode and selections, then
 * PopulateRaiders redraws the portraits and the opponents. PopulateBetting reads EnemyList, so it
 * must run after PopulateRaiders. The bet lives in Raiders.PlayerOperation as chips and playerBet,
 * moves in steps of up to 1000, and goes back to chips when the first raider changes or the screen
 * closes. EnterArena hands the chosen units to CombatUI.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class ArenaScreen : MonoBehaviour
{

    [Header("Labels")]
    public Text ScreenLabel;
    public Text RaiderOneLabel;
    public Text RaiderTwoLabel;
    public Text BettingLabel;

    [Header("Portraits")]
    public Portrait PortraitOne;
    public Portrait PortraitTwo;

    [Header("Betting")]
    public GameObject BetSection;
    public IconTextTwoColumnsButtons BetOne;

    [Header("Buttons")]
    public Button FightButton;
    public Button NextOpposingButton;
    public Button PreviousOpposingButton;

    [Header("Buttons")]
    public GridLayoutGroup OpponentGrid;

    /// <summary>
    /// selectionOne and selectionTwo are indexes into Lists.PlayerUnits for the first and second
    /// raider; the next/previous handlers wrap both around at either end of the list.
    /// </summary>
    int selectionOne;
    int selectionTwo;
    Unit RaiderOne;
    Unit RaiderTwo;
    bool settlementFightPit; //Used to decide whether to call the Arena or attack the Settlement.
    /// <summary>
    /// Opponents generated for the settlement fight pit; its Count also sets the bet ceiling in
    /// PopulateBetting.
    /// </summary>
    List<Unit> EnemyList = new List<Unit>();

    public void Open(bool _settlement)
    {
        ScreenLabel.text = GameText.arena;
        settlementFightPit = _settlement;
        GameSounds.instance.PlayTomsDrums();
        // Starts on the first two player units, so the regular arena reads Lists.PlayerUnits[1]
        // and needs at least two player units.
        selectionOne = 0;
        selectionTwo = 1;
        RaiderOne = null;
        RaiderTwo = null;
        EnemyList.Clear();
        ToggleButtons.HideButton(BanditBaseWindow.instance.ResourcesButton);
        ToggleButtons.HideButton(BanditBaseWindow.instance.FortifyButton);
        ToggleButtons.HideButton(BanditBaseWindow.instance.BuildButton);
        ToggleButtons.HideButton(BanditBaseWindow.instance.GarrisonButton);
        ToggleButtons.HideButton(BanditBaseWindow.instance.ManpowerButton);
        // PopulateRaiders must come before PopulateBetting, because the betting cap is read from
        // EnemyList, which PopulateRaiders refills in fight-pit mode.
        PopulateRaiders();
        if (_settlement)
        {
            BetSection.gameObject.SetActive(true);
            OpponentGrid.gameObject.SetActive(true);
            PopulateBetting();
        }
        else
        {
            OpponentGrid.gameObject.SetActive(false);
            BetSection.gameObject.SetActive(false);
        }
    }
    void PopulateRaiders()
    {
        RaiderOne = Lists.PlayerUnits[selectionOne];
        PortraitOne.BuildPortrait(RaiderOne);
        RaiderOneLabel.text = RaiderOne.unitName;

        if (!settlementFightPit) //If this is a regular match, the opponent region has to be populated and the "next/previous" buttons have to be active.
        {
            PortraitTwo.gameObject.SetActive(true); 
            RaiderTwoLabel.gameObject.SetActive(true);
            RaiderTwo = Lists.PlayerUnits[selectionTwo];
            PortraitTwo.BuildPortrait(RaiderTwo);
            RaiderTwoLabel.text = RaiderTwo.unitName;
            NextOpposingButton.gameObject.SetActive(true);
            PreviousOpposingButton.gameObject.SetActive(true);
        }
        else //Otherwise, we're going to do settlement fight pit stuff.
        {
            PortraitTwo.gameObject.SetActive(false);
            RaiderTwoLabel.gameObject.SetActive(false);
            EnemyList.Clear();
            GenerateSettlementEnemies();  //Builds the opposing teams
            CreateSettlementEnemyGrid(); 
            NextOpposingButton.gameObject.SetActive(false);
            PreviousOpposingButton.gameObject.SetActive(false);
        }
        // In fight-pit mode RaiderTwo stays null, so Fight is shown. In regular mode, if
        // selectionOne is moved from 0 to 1 while selectionTwo is 1, both name the same unit and
        // Fight is hidden.
        if (RaiderOne == RaiderTwo) // Cannot pit a raider against themselves.
        {
            ToggleButtons.HideButton(FightButton);
        }
        else
        {
            ToggleButtons.ShowButton(FightButton);
        }
    }
    void PopulateBetting()
    {
        BettingLabel.text = GameText.betting;
        BettingLabel.GetComponent<TooltipTrigger>().CustomTooltipMessage(GameText.tt557 + " " + RaiderOne.unitName);
        BetOne.LabelTwo.text = Raiders.PlayerOperation.playerBet.ToString();

        // Example: with three opponents the ceiling is 3000, so after three full 1000-chip raises
        // the increase button hides; it also hides once chips reach 0.
        if (Raiders.PlayerOperation.playerBet == EnemyList.Count * 1000 || Raiders.PlayerOperation.chips == 0) //Bet max is just 1k per enemy added.
        {
            ToggleButtons.HideButton(BetOne.ButtonTwo);
        }
        else
        {
            ToggleButtons.ShowButton(BetOne.ButtonTwo);
        }
        // Nothing is staked, so there is nothing to take back.
        if (Raiders.PlayerOperation.playerBet == 0)
        {
            ToggleButtons.HideButton(BetOne.ButtonOne);
        }
        else
        {
            ToggleButtons.ShowButton(BetOne.ButtonOne);
        }
    }
    void GenerateSettlementEnemies()
    {
        // The opponent count steps with RaiderOne.level: 1 below 10, 2 from 10, 3 from 15, 4 from
        // 20.
        int numberOfMen = 1;
        if (RaiderOne.level >= 10)
        {
            numberOfMen = 2;
        }
        if (RaiderOne.level >= 15)
        {
            numberOfMen = 3;
        }
        if (RaiderOne.level >= 20)
        {
            numberOfMen = 4;
        }

        for (int i = 0; i < numberOfMen; i++)
        {
            EnemyList.Add(new Mercenary());
        }

        // Each if is checked on its own, so the boosts stack: at level 25 every mercenary gets
        // BoostUnitLevel with 4, 6 and 8 in turn, while at level 17 it gets only 4.
        foreach (Unit fightee in EnemyList)
        {
            if (RaiderOne.level >= 15)
            {
                fightee.BoostUnitLevel(4);
            }
            if (RaiderOne.level >= 20)
            {
                fightee.BoostUnitLevel(6);
            }
            if (RaiderOne.level >= 25)
            {
                fightee.BoostUnitLevel(8);
            }
        }
    }
    public void CreateSettlementEnemyGrid()
    {
        // Unity's Destroy takes effect at the end of the frame, so childCount and the indexes stay
        // stable during this loop, and the old panels sit beside the new ones until then.
        for (int i = 0; i < OpponentGrid.transform.childCount; i++)
        {
            Destroy(OpponentGrid.transform.GetChild(i).gameObject);
        }
        foreach (Unit fightee in EnemyList)
        {
            GameObject button = Instantiate(Resources.Load("UI-PortraitPanel-Arena")) as GameObject;
            button.transform.SetParent(OpponentGrid.transform, false);
            button.transform.localPosition = new Vector3(0, 0, 0);
            // Every panel's tooltip shows the total opponent count, e.g. "(3) " before the text,
            // not the panel's own position.
            button.GetComponent<TooltipTrigger>().CustomTooltipMessage("(" + EnemyList.Count + ") " + GameText.numberOfOpponents);
            button.GetComponentInChildren<Portrait>().BuildPortrait(fightee);
        }
    }
    /// <summary>
    /// Advances the first raider, wrapping past the last unit back to 0 (with three units, 2
    /// becomes 0). PopulateRaiders runs first, which in fight-pit mode generates fresh opponents
    /// for the new raider. Any stake is then refunded and the betting row is redrawn against the
    /// new EnemyList.
    /// </summary>
    public void NextRaiderOne()
    {
        selectionOne = selectionOne + 1;
        if (selectionOne > Lists.PlayerUnits.Count - 1)
        {
            selectionOne = 0;
        }
        PopulateRaiders();
        if (Raiders.PlayerOperation.playerBet > 0) //Just in case a bet was made under the previous "RaiderOne", it gets returned to the purse.
        {
            Raiders.PlayerOperation.chips = Raiders.PlayerOperation.chips + Raiders.PlayerOperation.playerBet;
            Raiders.PlayerOperation.playerBet = 0;
            HeaderPanel.instance.UpdateStats();
        }
        PopulateBetting();
    }
    /// <summary>
    /// Mirror of NextRaiderOne: stepping below 0 wraps to the last unit, and any stake is refunded
    /// the same way.
    /// </summary>
    public void PreviousRaiderOne()
    {
        selectionOne = selectionOne - 1;
        if (selectionOne < 0)
        {
            selectionOne = Lists.PlayerUnits.Count - 1;
        }
        PopulateRaiders();
        if (Raiders.PlayerOperation.playerBet > 0) //Just in case a bet was made under the previous "RaiderOne", it gets returned to the purse.
        {
            Raiders.PlayerOperation.chips = Raiders.PlayerOperation.chips + Raiders.PlayerOperation.playerBet;
            Raiders.PlayerOperation.playerBet = 0;
            HeaderPanel.instance.UpdateStats();
        }
        PopulateBetting();
    }
    /// <summary>
    /// Only changes the opponent in the regular arena; the bet is not touched.
    /// </summary>
    public void NextRaiderTwo()
    {
        selectionTwo = selectionTwo + 1;
        if (selectionTwo > Lists.PlayerUnits.Count - 1)
        {
            selectionTwo = 0;
        }
        PopulateRaiders();
    }
    public void PreviousRaiderTwo()
    {
        selectionTwo = selectionTwo - 1;
        if (selectionTwo < 0)
        {
            selectionTwo = Lists.PlayerUnits.Count - 1;
        }
        PopulateRaiders();
    }
    /// <summary>
    /// Moves up to 1000 chips into the stake. Example: with 600 chips left, the stake grows by 600
    /// and chips become 0, which then hides the increase button.
    /// </summary>
    public void IncreaseBet(int _index)
    {
        if (Raiders.PlayerOperation.chips >= 1000)
        {
            Raiders.PlayerOperation.playerBet = Raiders.PlayerOperation.playerBet + 1000;
            Raiders.PlayerOperation.chips = Raiders.PlayerOperation.chips - 1000;
        }
        else
        {
            Raiders.PlayerOperation.playerBet = Raiders.PlayerOperation.playerBet + Raiders.PlayerOperation.chips;
            Raiders.PlayerOperation.chips = 0;
        }
        HeaderPanel.instance.UpdateStats();
        PopulateBetting();
    }
    /// <summary>
    /// Returns the stake to chips in 1000 steps, and a remainder below 1000 comes back in full: a
    /// stake of 2500 goes to 1500, then 500, then 0.
    /// </summary>
    public void DecreaseBet(int _index)
    {
        if (Raiders.PlayerOperation.playerBet >= 1000)
        {
            Raiders.PlayerOperation.chips = Raiders.PlayerOperation.chips + 1000;
            Raiders.PlayerOperation.playerBet = Raiders.PlayerOperation.playerBet - 1000;
        }
        else
        {
            Raiders.PlayerOperation.chips = Raiders.PlayerOperation.chips + Raiders.PlayerOperation.playerBet;
            Raiders.PlayerOperation.playerBet = 0;
        }
        HeaderPanel.instance.UpdateStats();
        PopulateBetting();
    }
    /// <summary>
    /// Hides this screen and the window under it before CombatUI opens the fight: the base window
    /// for a regular match, the location screen for the fight pit. Unlike Close, the stake is not
    /// refunded here and stays in playerBet.
    /// </summary>
    public void EnterArena()
    {
        gameObject.SetActive(false);
        if (!settlementFightPit)
        {
            BanditBaseWindow.instance.Close();
        }
        else
        {
            LocationScreen.instance.Close();
        }
        if (!settlementFightPit)
        {
            // A regular match passes both raiders plus the first entry of Lists.PlayerPartyList.
            CombatUI.instance.OpenArenaCombat(RaiderOne, RaiderTwo, Lists.PlayerPartyList[0]);
        }
        else
        {
            CombatUI.instance.OpenSettlementFightPitCombat(RaiderOne, EnemyList);
        }
    }
    /// <summary>
    /// Refunds the whole stake on every call, so leaving without fighting costs no chips. The
    /// regular arena then returns to the garrison view, while the fight pit just hides.
    /// </summary>
    public void Close()
    {
        Raiders.PlayerOperation.chips = Raiders.PlayerOperation.chips + Raiders.PlayerOperation.playerBet;
        Raiders.PlayerOperation.playerBet = 0;
        HeaderPanel.instance.UpdateStats();
        gameObject.SetActive(false);
        if (!settlementFightPit)
        {
            BanditBaseWindow.instance.OpenGarrison();
        }
    }
}
