using UnityEngine;
using UnityEngine.UI;

// The encounter window: the player's party meets another party on the map. From the scouting report the player may
// parlay with a hostile party (bribe, threaten, duel its leader), make demands of a peaceful one, attack, retreat, or
// leave when the other party lets them.
public class PartyWindow : MonoBehaviour
{
    public static PartyWindow instance;

    [HideInInspector] Party SelectedPlayerParty;
    [HideInInspector] NPCParty SelectedEnemyParty;

    [Header("Labels")]
    public Text ScreenLabel;
    public Text NameLabel;

    [Header("Message Panel")]
    public MessagePanel MessageSection;

    [Header("Buttons")]
    public Button ScoutButton;
    public Button ParlayButton;
    public Button DemandButton;
    public Button AttackButton;
    public Button RetreatButton;
    public Button CloseButton;

    [Header("Screens")]
    public PartyScoutScreen ScoutSubScreen;
    public PartyParlayScreen ParlaySubScreen;
    public PartyBribeScreen BribeSubScreen;
    public PartyThreatenScreen ThreatenSubScreen;
    public PartyDuelScreen DuelSubScreen;
    public PartyDemandScreen DemandSubScreen;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        ScoutButton.onClick.AddListener(OpenScout);
        ParlayButton.onClick.AddListener(OpenParlay);
        DemandButton.onClick.AddListener(OpenDemand);
        AttackButton.onClick.AddListener(Attack);
        RetreatButton.onClick.AddListener(Retreat);
        CloseButton.onClick.AddListener(Close);

        ParlaySubScreen.BribeButton.onClick.AddListener(OpenBribe);
        ParlaySubScreen.ThreatenButton.onClick.AddListener(OpenThreaten);
        ParlaySubScreen.DuelButton.onClick.AddListener(OpenDuel);
        BribeSubScreen.AcceptBribeButton.onClick.AddListener(BribeSubScreen.PayBribe);
        ThreatenSubScreen.ThreatenButton.onClick.AddListener(ThreatenSubScreen.ThreatenParty);
        DuelSubScreen.AcceptDuelButton.onClick.AddListener(DuelSubScreen.BeginLeaderDuel);
    }

    public void Open(Party _party, NPCParty _enemyParty)
    {
        UIStatus.OpenWindowProtocols();

        SelectedPlayerParty = _party;
        SelectedEnemyParty = _enemyParty;

        gameObject.SetActive(true);
        ScreenLabel.text = GameText.partyEncounter;
        NameLabel.text = SelectedEnemyParty.partyName;

        PopulateMessagePanel();
        TopButtons();
        OpenScout();
    }

    void PopulateMessagePanel()
    {
        MessageSection.MessageLabel.text = GetGreeting();
        MessageSection.PlayerPortrait.BuildPortrait(SelectedPlayerParty.UnitsAttached[Raiders.PlayerOperation.UnitIndexToShow(SelectedPlayerParty.UnitsAttached)]);

        if (SelectedEnemyParty.UnitsAttached.Count != 0)
        {
            MessageSection.EnemyPortrait.gameObject.SetActive(true);
            MessageSection.EnemyPortrait.BuildPortrait(SelectedEnemyParty.UnitsAttached[0]);
        }
        else
        {
            MessageSection.EnemyPortrait.gameObject.SetActive(false);
        }
    }

    string GetGreeting()
    {
        switch (SelectedEnemyParty.partyType)
        {
            case PartyType.Mercenary:
            case 2:
                return MessageOutput.GetRegulatorGreetingDialogue(SelectedEnemyParty.hoursToRemainRetreated > 0);
            case 3:
                return SelectedEnemyParty.isAngryAtPlayer ? MessageOutput.GetRaiderHostileDialogue() : MessageOutput.GetRaiderGreetingDialogue();
            case PartyType.Caravan:
                return MessageOutput.GetCaravanGreetingDialogue();
            case 5:
                return MessageOutput.GetRefugeeDialogue();
            case PartyType.Expeditionary:
                return MessageOutput.GetExpeditionaryGreetingDialogue();
        }
        return "";
    }

    // A hostile party must be fought, talked out of it or fled from (unless it has withdrawn); a peaceful one can be
    // left, or made to hand over its goods
    void TopButtons()
    {
        bool hostile = SelectedEnemyParty.isHostileParty || SelectedEnemyParty.isAngryAtPlayer;
        bool threatening = hostile && SelectedEnemyParty.hoursToRemainRetreated <= 0;

        ParlayButton.gameObject.SetActive(threatening);
        RetreatButton.gameObject.SetActive(threatening);
        DemandButton.gameObject.SetActive(!hostile);
        CloseButton.gameObject.SetActive(!threatening);

        if (SelectedEnemyParty.UnitsAttached.Count == 0)
        {
            ToggleButtons.HideButton(DemandButton);
        }
        else
        {
            ToggleButtons.ShowButton(DemandButton);
        }

        // No new fight right after one, and none with a party that has no one to fight
        if (SelectedPlayerParty.combatCountdown > 0 || SelectedEnemyParty.UnitsAttached.Count == 0 || SelectedPlayerParty.UnitsAttached.Count == 0)
        {
            ToggleButtons.HideButton(AttackButton);
        }
        else
        {
            ToggleButtons.ShowButton(AttackButton);
        }
    }

    void ShowSubScreen(MonoBehaviour _screen)
    {
        MonoBehaviour[] screens = { ScoutSubScreen, ParlaySubScreen, BribeSubScreen, ThreatenSubScreen, DuelSubScreen, DemandSubScreen };
        foreach (MonoBehaviour screen in screens)
        {
            screen.gameObject.SetActive(screen == _screen);
        }
    }

    void OpenScout()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(ScoutSubScreen);
        ScoutSubScreen.Open(SelectedPlayerParty, SelectedEnemyParty);
    }

    void OpenParlay()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(ParlaySubScreen);
        ParlaySubScreen.Open(SelectedPlayerParty, SelectedEnemyParty);
    }

    void OpenBribe()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(BribeSubScreen);
        BribeSubScreen.Open(SelectedPlayerParty, SelectedEnemyParty);
    }

    void OpenThreaten()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(ThreatenSubScreen);
        ThreatenSubScreen.Open(SelectedPlayerParty, SelectedEnemyParty);
    }

    void OpenDuel()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(DuelSubScreen);
        DuelSubScreen.Open(SelectedPlayerParty, SelectedEnemyParty);
    }

    void OpenDemand()
    {
        GameSounds.instance.PlaySubButton();
        ShowSubScreen(DemandSubScreen);
        DemandSubScreen.Open(SelectedPlayerParty, SelectedEnemyParty);
    }

    void Attack()
    {
        GameSounds.instance.PlaySubButton();
        ProceedBox.instance.YesButton.onClick.RemoveAllListeners();
        UIStatus.proceedBoxOpen = true;
        ProceedBox.instance.gameObject.SetActive(true);
        ProceedBox.instance.PopulateAttackBox(SelectedPlayerParty.UnitsAttached, SelectedEnemyParty.UnitsAttached);
        ProceedBox.instance.YesButton.onClick.AddListener(ProceedWithAttack);
    }

    void ProceedWithAttack()
    {
        UIStatus.proceedBoxOpen = false;
        ProceedBox.instance.gameObject.SetActive(false);
        ReportDemands();
        GameSounds.instance.PlayHorn();
        gameObject.SetActive(false);
        CombatUI.instance.OpenPartyCombat(SelectedEnemyParty, SelectedPlayerParty);
    }

    // The leaders fight it out (the duel screen's accept button): the party's fight, as a duel
    public void ProceedWithDuel()
    {
        ReportDemands();
        gameObject.SetActive(false);
        Combat.partyDuel = true;
        CombatUI.instance.OpenPartyCombat(SelectedEnemyParty, SelectedPlayerParty);
    }

    // The other party withdraws and leaves the player alone for a while (after a bribe, a threat or a retreat)
    public void RetreatParty()
    {
        SelectedEnemyParty.isPursuing = false;
        SelectedEnemyParty.isRetreating = true;
        SelectedEnemyParty.hoursToRemainRetreated = GameData.hoursToRemainRetreated;
    }

    // The player's party turns back from a hostile party: the leader's retreat costs the raiders morale
    void Retreat()
    {
        foreach (Unit unit in SelectedPlayerParty.UnitsAttached)
        {
            unit.AdjustMorale(3, 0);
        }
        RetreatParty();
        Close();
    }

    public void Close()
    {
        GameSounds.instance.PlayCloseButton();
        ReportDemands();
        gameObject.SetActive(false);
        UIStatus.CloseWindowProtocols();
    }

    // The chips taken from the party go to the ledger when the player leaves the demands
    void ReportDemands()
    {
        int amount = DemandSubScreen.reportAmount;
        DemandSubScreen.reportAmount = 0;
        if (amount != 0)
        {
            News.AddTransactions(4, amount, SelectedEnemyParty.partyName);
        }
    }
}
