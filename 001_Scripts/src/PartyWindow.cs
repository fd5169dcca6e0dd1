using System;
using UnityEngine;
using UnityEngine.UI;

// The encounter window: the player's party meets another party on the map.
public class PartyWindow : MonoBehaviour
{
    const string Pending = "Encounters and locations: PartyWindow, LocationScreen, EventsWindow, ProduceUtility";

    public static PartyWindow instance;

    [Header("Buttons")]
    public Button CloseButton;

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

    public void Open(Party _party, NPCParty _enemyParty)
    {
        throw new NotImplementedException(Pending);
    }

    public void Close()
    {
        throw new NotImplementedException(Pending);
    }

    public void RetreatParty()
    {
        throw new NotImplementedException(Pending);
    }

    public void ProceedWithDuel()
    {
        throw new NotImplementedException(Pending);
    }
}
