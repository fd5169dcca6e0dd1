using System;
using System.IO;
using UnityEngine;
using Xunit;

// Meeting parties on the map: the encounter window and the screens it leads to.
public class EncounterTests : WorldFixture
{

    public EncounterTests() : base(6) { }

    // Arriving on hostile raiders opens the encounter with their greeting and the scouting report; there is no
    // leaving them: only a fight, a parlay or a retreat.
    [Fact]
    public void MeetingHostileRaidersLeavesOnlyAFightAParlayOrARetreat()
    {
        // The raiders stand on the party's own spot, and one frame lets the map notice the
        // meeting.
        NPCParty raiders = World.HostileRaiders(party.transform.position);
        Frame.Step();

        Assert.Empty(Frame.exceptions);
        Assert.True(PartyWindow.instance.gameObject.activeSelf);
        Assert.True(UIStatus.mapWindowOpen);
        Assert.Equal(raiders.partyName, PartyWindow.instance.NameLabel.text);
        Assert.Equal(MessageOutput.GetRaiderGreetingDialogue(), PartyWindow.instance.MessageSection.MessageLabel.text);
        Assert.True(PartyWindow.instance.ScoutSubScreen.gameObject.activeSelf);
        // Without a close or demand button the player cannot just leave hostile raiders.
        Assert.False(PartyWindow.instance.CloseButton.gameObject.activeSelf);
        Assert.False(PartyWindow.instance.DemandButton.gameObject.activeSelf);
        Assert.True(PartyWindow.instance.ParlayButton.gameObject.activeSelf);
        Assert.True(PartyWindow.instance.RetreatButton.gameObject.activeSelf);
        Assert.True(PartyWindow.instance.AttackButton.interactable);
    }

    // The scouting report names the caravan's persons of interest and counts both sides.
    [Fact]
    public void ScoutingACaravanShowsItsPersonsOfInterestAndForces()
    {
        NPCParty caravan = World.Caravan(new Vector3(500, 500, 0), 4);
        var tradesman = new Tradesman();
        caravan.TradesmenToBeCaptured.Add(tradesman);
        Raiders.PlayerOperation.hasScout = true;
        PartyWindow.instance.Open(party, caravan);

        Run("click PartyWindow.ScoutButton");

        PartyScoutScreen scout = PartyWindow.instance.ScoutSubScreen;
        Assert.Equal(MessageOutput.GetScoutDialogue(true), scout.MessageLabel.text);
        Assert.True(scout.Prisoners[0].gameObject.activeSelf);
        Assert.Equal(tradesman.GetName(), scout.Prisoners[0].UnitLabel.text);
        Assert.False(scout.NoPrisonersLabel.gameObject.activeSelf);
        // The player count is the fixture party's three; the enemy count is the caravan's four.
        Assert.Equal(("3", "4"), (scout.PlayerUnitsNumberLabel.text, scout.EnemyUnitsNumberLabel.text));
        Assert.Equal(4, scout.EnemyUnitsGrid.transform.childCount);
        Assert.True(PartyWindow.instance.CloseButton.gameObject.activeSelf);
    }

    // A bribe paid through the parlay: the chips go, the raiders withdraw for a day and the encounter ends.
    [Fact]
    public void ABribeSendsTheRaidersAway()
    {
        NPCParty raiders = World.HostileRaiders(new Vector3(500, 500, 0));
        Raiders.PlayerOperation.chips = 1000;
        // The bribe is read before the window opens, to check the exact amount paid.
        int bribe = raiders.GetBribeAmount();
        PartyWindow.instance.Open(party, raiders);

        Run("click PartyWindow.ParlayButton", "click PartyWindow.ParlaySubScreen.BribeButton", "click PartyWindow.BribeSubScreen.AcceptBribeButton");

        Assert.Equal(1000 - bribe, Raiders.PlayerOperation.chips);
        Assert.Equal(1, Raiders.MiscGameData.bribesIssued);
        Assert.Contains(Lists.Transactions, t => t.Contains("bribing " + raiders.partyName));
        Assert.True(raiders.isRetreating);
        Assert.Equal(GameData.hoursToRemainRetreated, raiders.hoursToRemainRetreated);
        Assert.False(PartyWindow.instance.gameObject.activeSelf);
        Assert.False(UIStatus.mapWindowOpen);
        Assert.Empty(Frame.exceptions);
    }

    // A threat needs the fear it costs; the expedition takes no bribe and no duel; a duel is fought by the two leaders.
    [Fact]
    public void ThreatsAndDuelsAreOfferedAsTheRulesAllow()
    {
        NPCParty raiders = World.HostileRaiders(new Vector3(500, 500, 0));
        // The fear is one short of the threat's cost, so the session reports the threat button as
        // not available.
        Raiders.PlayerOperation.fear = raiders.GetFearAmount() - 1;
        PartyWindow.instance.Open(party, raiders);
        Run("click PartyWindow.ParlayButton", "click PartyWindow.ParlaySubScreen.ThreatenButton", "click PartyWindow.ThreatenSubScreen.ThreatenButton");
        Assert.Contains("(not available)", output.ToString());
        Assert.False(raiders.isRetreating);

        // The same open window is reused; reopening the parley screen applies the new party type.
        raiders.partyType = PartyType.Expeditionary;
        Run("click PartyWindow.ParlayButton");
        Assert.False(PartyWindow.instance.ParlaySubScreen.BribeButton.interactable);
        Assert.False(PartyWindow.instance.ParlaySubScreen.DuelButton.interactable);

        raiders.partyType = 3;
        Run("click PartyWindow.ParlayButton", "click PartyWindow.ParlaySubScreen.DuelButton", "click PartyWindow.DuelSubScreen.AcceptDuelButton");
        Assert.Equal(Combat.COMBATHOME, Combat.combatType);
        Assert.Same(raiders, Combat.SelectedEnemyParty);
        // Each leader is the first unit of its party.
        Assert.Equal(new[] { party.UnitsAttached[0] }, Combat.PlayerList);
        Assert.Equal(new[] { raiders.UnitsAttached[0] }, Combat.EnemyList);
        Assert.True(CombatUI.instance.gameObject.activeSelf);
        Assert.False(PartyWindow.instance.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }

    // Demands of a caravan cost fear and move its cargo into the party (the ledger counts it); the extorted chips are
    // entered when the player leaves.
    [Fact]
    public void DemandsOfACaravanTakeItsCargoForFear()
    {
        NPCParty caravan = World.Caravan(new Vector3(500, 500, 0));
        caravan.produceType = 1;
        caravan.inventoryWood = 20;
        caravan.inventoryChips = 50;
        Raiders.PlayerOperation.fear = 100;
        PartyWindow.instance.Open(party, caravan);

        // One unit of wood and one chip are demanded. The chips reach the ledger only when the
        // window is closed.
        Run("click PartyWindow.DemandButton", "click PartyWindow.DemandSubScreen.AvailableItems[5].ButtonTwo",
            "click PartyWindow.DemandSubScreen.AvailableItems[0].ButtonTwo", "click PartyWindow.CloseButton");

        // The caravan's produce total falls with its wood, 20 to 19.
        Assert.Equal((19, 1, 19), (caravan.inventoryWood, party.inventoryWood, caravan.partyTotalProduceInventory));
        Assert.Equal(1, Raiders.PlayerOperation.woodDemanded);
        Assert.Equal(100 - GameData.fearWood - GameData.fearChips, Raiders.PlayerOperation.fear);
        Assert.Contains(Lists.Transactions, t => t.Contains("Extorted 1 from " + caravan.partyName));
        Assert.False(PartyWindow.instance.gameObject.activeSelf);
        Assert.Empty(Frame.exceptions);
    }

    // Turning back from hostile raiders costs the raiders morale; the raiders leave the party alone for a day.
    [Fact]
    public void RetreatingFromRaidersCostsMorale()
    {
        NPCParty raiders = World.HostileRaiders(new Vector3(500, 500, 0));
        // Only this raider's morale is checked against moraleLeaderRunAway.
        int morale = party.UnitsAttached[1].morale;
        PartyWindow.instance.Open(party, raiders);

        Run("click PartyWindow.RetreatButton");

        Assert.Equal(morale + GameData.moraleLeaderRunAway, party.UnitsAttached[1].morale);
        Assert.True(raiders.isRetreating);
        Assert.False(PartyWindow.instance.gameObject.activeSelf);
        Assert.False(UIStatus.mapWindowOpen);
        Assert.Empty(Frame.exceptions);
    }

    // An attack is confirmed in the yes/no box (with a warning when outnumbered) and hands the fight to the combat
    // screen; right after a fight there is none.
    [Fact]
    public void AnAttackIsConfirmedThenFought()
    {
        // Five raiders outnumber the party, which brings up the caution text.
        NPCParty raiders = World.HostileRaiders(new Vector3(500, 500, 0), 5);
        PartyWindow.instance.Open(party, raiders);

        Run("click PartyWindow.AttackButton");
        Assert.True(ProceedBox.instance.gameObject.activeSelf);
        Assert.Equal(GameText.cautionWithAttack, ProceedBox.instance.Label.text);
        Run("click ProceedBox.YesButton");
        Assert.False(ProceedBox.instance.gameObject.activeSelf);
        Assert.False(PartyWindow.instance.gameObject.activeSelf);
        Assert.True(CombatUI.instance.gameObject.activeSelf);
        Assert.Equal((3, raiders), (Combat.combatType, Combat.SelectedEnemyParty));
        Assert.Empty(Frame.exceptions);

        // A running combat countdown stands for a fight just fought; while it runs no attack is
        // offered.
        party.combatCountdown = GameData.combatCountdown;
        PartyWindow.instance.Open(party, raiders);
        Assert.False(PartyWindow.instance.AttackButton.interactable);
    }
}
