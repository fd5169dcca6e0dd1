using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The yes/no box of the game: attack, butcher, exile, retire, raze, challenge, leak the hideout, surrender. The caller
// shows it, fills it with one of the Populate methods and gives the yes button its action; no closes it.
public class ProceedBox : MonoBehaviour
{
    public static ProceedBox instance;

    [Header("Labels")]
    public Text Label;

    [Header("Buttons")]
    public Button YesButton;
    public Button NoButton;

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

        NoButton.onClick.AddListener(ProceedNo);
    }

    // A box shown anew holds no yes action of the last one: its caller gives it its own
    void OnEnable()
    {
        YesButton.onClick.RemoveAllListeners();
    }

    // A word of caution when the enemy outnumbers the party
    public void PopulateAttackBox(List<Unit> _playerUnits, List<Unit> _enemyUnits)
    {
        Label.text = _enemyUnits.Count > _playerUnits.Count ? GameText.cautionWithAttack : GameText.proceedWithAttack;
    }

    public void PopulateButcherBox(Unit _unit)
    {
        Label.text = _unit.unitName + ": " + GameText.proceedWithButcher;
    }

    public void PopulateReleaseBox(Unit _unit)
    {
        Label.text = _unit.unitName + ": " + GameText.proceedWithRelease;
    }

    public void PopulateRetireBox()
    {
        Label.text = GameText.proceedWithRetire;
    }

    public void PopulateRazeBox()
    {
        Label.text = GameText.proceedWithRaze;
    }

    public void PopulateIssueChallenge()
    {
        Label.text = GameText.proceedWithIssueChallenge;
    }

    public void PopulateRevealBaseBox()
    {
        Label.text = GameText.proceedWithLeak;
    }

    public void PopulateSurrenderBox()
    {
        Label.text = GameText.proceedWithSurrender;
    }

    public void ProceedNo()
    {
        GameSounds.instance.PlayCancel();
        UIStatus.proceedBoxOpen = false;
        gameObject.SetActive(false);
    }
}
