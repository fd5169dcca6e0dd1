using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The yes/no box of the game.
public class ProceedBox : MonoBehaviour
{
    const string Pending = "Encounters and locations: PartyWindow, LocationScreen, EventsWindow, ProduceUtility";

    public static ProceedBox instance;

    [Header("Buttons")]
    public Button YesButton;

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

    public void PopulateAttackBox(List<Unit> _playerUnits, List<Unit> _enemyUnits)
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateButcherBox(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateReleaseBox(Unit _unit)
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateRetireBox()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateRazeBox()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateIssueChallenge()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateRevealBaseBox()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateSurrenderBox()
    {
        throw new NotImplementedException(Pending);
    }
}
