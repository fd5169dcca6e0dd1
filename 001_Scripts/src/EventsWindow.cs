/*
 * Shows one numbered wasteland event in a shared window that has up to two choice buttons. Open
 * rejects numbers outside the accepted ranges, records the number, opens the window through the UI
 * protocols and resets the buttons to a single close choice. It then branches by range: tile
 * events may add a fight choice, and random events apply their effects the moment the window
 * opens. For events 154 and 502, EscapedUnit and SelectedLocation must already hold a value before
 * Open, because their text is read from them. Close clears only the escaped unit, while GameReset
 * clears all the shared fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The window of the wasteland's events, by number:
//   1-12     the special tiles (PartyMovement, eventTile.eventNumber): the land sail (1-6) and artillery (7-12) wrecks;
//            a wreck with scavengers on it (SelectedTile.UnitsAttached) offers a fight, and 1001-1012 follow a won
//            one (LootWindow.Close opens eventNumber + 1000)
//   101-104  the random events (EventMonitor.RandomEvents): a night of revelry, bad omens, a buried stash, thieves
//   154      a raider escaped from the citadel (EscapedUnit, set by Location.PrisonerEscape)
//   502      a captured location with no garrison retaken (SelectedLocation, from Location.DefenseLost)
public class EventsWindow : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake; a second copy destroys its own GameObject and leaves the first
    /// instance in place.
    /// </summary>
    public static EventsWindow instance;

    /// <summary>
    /// Number of the event last opened. TileEvent and RandomEvent branch on it, Close compares it
    /// with 154, and GameReset sets it to 0.
    /// </summary>
    [HideInInspector] public int eventNumber;
    [HideInInspector] public Location SelectedLocation;
    /// <summary>
    /// Tile of a tile event. TileEvent checks it for null before reading its scavengers, and
    /// FightForTile hands it to the combat screen.
    /// </summary>
    [HideInInspector] public Tile SelectedTile;
    /// <summary>
    /// Read without a null check when event 154 opens, so it must be set before Open(154).
    /// </summary>
    [HideInInspector] public Unit EscapedUnit;

    [Header("Labels")]
    public Text TitleLabel;
    public Text ContentLabel;

    [Header("Buttons")]
    public Button[] ChoiceButtons = new Button[2];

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
    }

    public void Open(int _eventNumber)
    {
        // All five accepted groups are tested here, so a number such as 13 or 1000 throws before
        // any field, list or window changes.
        if (!(_eventNumber >= 1 && _eventNumber <= 12 || _eventNumber >= 1001 && _eventNumber <= 1012 || _eventNumber >= 101 && _eventNumber <= 104
            || _eventNumber == 154 || _eventNumber == 502))
        {
            throw new ArgumentOutOfRangeException(nameof(_eventNumber), _eventNumber, "No such event");
        }

        eventNumber = _eventNumber;
        // EventsShown keeps each number once, so reopening the same event adds no duplicate.
        if (!Lists.EventsShown.Contains(_eventNumber))
        {
            Lists.EventsShown.Add(_eventNumber);
        }

        UIStatus.OpenWindowProtocols();
        gameObject.SetActive(true);
        GameSounds.instance.PlayQuestDrum();

        // The default close choice is bound before the branches, so any branch that sets no
        // buttons keeps it; the second button stays hidden unless a guarded tile event shows it
        // again.
        SetChoice(0, GameText.close, Close);
        ChoiceButtons[1].gameObject.SetActive(false);

        if (_eventNumber >= 1 && _eventNumber <= 12)
        {
            TileEvent();
        }
        else if (_eventNumber >= 1001 && _eventNumber <= 1012)
        {
            // The sequel of a won tile fight clears the flag that FightForTile set, so later
            // fights are not taken for event fights.
            Combat.eventCombat = false;
            TitleLabel.text = GameText.schematicsLocated;
            ContentLabel.text = GameText.eventSiteCleared;
        }
        else if (_eventNumber >= 101 && _eventNumber <= 104)
        {
            RandomEvent();
        }
        else if (_eventNumber == 154)
        {
            TitleLabel.text = GameText.eventEscapeTitle;
            ContentLabel.text = EscapedUnit.unitName + " " + GameText.eventEscape;
        }
        else
        {
            TitleLabel.text = GameText.eventLocationLostTitle;
            ContentLabel.text = SelectedLocation.locationName + " " + GameText.eventLocationLost;
        }
    }

    void SetChoice(int _index, string _label, UnityEngine.Events.UnityAction _action)
    {
        ChoiceButtons[_index].gameObject.SetActive(true);
        ChoiceButtons[_index].GetComponentInChildren<Text>().text = _label;
        // Removing every listener before adding one means a click runs only the current event's
        // action, not actions stacked up by earlier opens.
        ChoiceButtons[_index].onClick.RemoveAllListeners();
        ChoiceButtons[_index].onClick.AddListener(_action);
    }

    // A wreck of the ancients; scavengers camped on it must be fought off first
    void TileEvent()
    {
        TitleLabel.text = GameText.schematicsLocated;
        // The range check in Open guarantees 1 to 12 here, so 6 gives the first text and 7 gives
        // the second.
        ContentLabel.text = eventNumber <= 6 ? GameText.eventLandSailWreck : GameText.eventArtilleryWreck;

        // The checks short-circuit in order, so a null tile or a tile with no units keeps the
        // single close choice from Open.
        if (SelectedTile != null && SelectedTile.UnitsAttached != null && SelectedTile.UnitsAttached.Count != 0)
        {
            ContentLabel.text += "\n\n" + GameText.eventSiteGuarded;
            SetChoice(0, GameText.fight, FightForTile);
            SetChoice(1, GameText.leave, Close);
        }
    }

    // The fight for the tile; won, the loot window's close brings the event's sequel
    void FightForTile()
    {
        GameSounds.instance.PlayHorn();
        // The window is hidden without UIStatus.CloseWindowProtocols, which only Close calls.
        gameObject.SetActive(false);
        Combat.eventCombat = true;
        // The first entry of PlayerPartyList does the fighting, so that list must not be empty
        // when the fight choice is clicked.
        CombatUI.instance.OpenTileCombat(SelectedTile, Lists.PlayerPartyList[0]);
    }

    // The day's random event happens as the window opens
    void RandomEvent()
    {
        // The flag is set as soon as the event is shown, before its effects are applied.
        Raiders.MiscGameData.dailyEventTriggered = true;
        Party party = Lists.PlayerPartyList[0];

        switch (eventNumber)
        {
            case 101:
                TitleLabel.text = GameText.eventRevelryTitle;
                ContentLabel.text = GameText.eventRevelry;
                foreach (Unit unit in party.UnitsAttached)
                {
                    unit.AdjustMorale(23, 0);
                }
                break;

            case 102:
                TitleLabel.text = GameText.eventBadOmensTitle;
                ContentLabel.text = GameText.eventBadOmens;
                foreach (Unit unit in party.UnitsAttached)
                {
                    unit.AdjustMorale(8, 0);
                }
                break;

            case 103:
                TitleLabel.text = GameText.eventStashTitle;
                // The stash amount is shown with thousands separators and used unchanged in the
                // next four steps: it is added to chips, counted in eventsEarnings, and logged as
                // a transaction and in the journal.
                ContentLabel.text = GameText.eventStash + " (+" + GameData.eventChipsFound.ToString("n0") + " " + GameText.chips + ")";
                Raiders.PlayerOperation.AdjustChips(GameData.eventChipsFound);
                Raiders.PlayerOperation.eventsEarnings += GameData.eventChipsFound;
                News.AddTransactions(10, GameData.eventChipsFound);
                News.AddOtherJournal(68, null, GameData.eventChipsFound);
                break;

            case 104:
                // The loss is clamped to between zero and the chips held, and the text, the
                // deduction and both logs all use the clamped value; for example, 500 stolen from
                // 300 chips takes 300 and shows -300.
                int stolen = Mathf.Clamp(GameData.eventChipsStolen, 0, Raiders.PlayerOperation.chips);
                TitleLabel.text = GameText.eventThievesTitle;
                ContentLabel.text = GameText.eventThieves + " (-" + stolen.ToString("n0") + " " + GameText.chips + ")";
                Raiders.PlayerOperation.AdjustChips(-stolen);
                News.AddTransactions(11, stolen);
                News.AddOtherJournal(69, null, stolen);
                break;
        }
    }

    public void Close()
    {
        GameSounds.instance.PlayCloseButton();
        gameObject.SetActive(false);
        // Only event 154 clears its own field; the tile and location stay set until they are
        // overwritten or GameReset runs.
        if (eventNumber == 154)
        {
            EscapedUnit = null;
        }
        UIStatus.CloseWindowProtocols();
    }

    public void GameReset()
    {
        // Returns the shared state to its defaults and hides the window without sounds or window
        // protocols.
        eventNumber = 0;
        SelectedLocation = null;
        SelectedTile = null;
        EscapedUnit = null;
        gameObject.SetActive(false);
    }
}
