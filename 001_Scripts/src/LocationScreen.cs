using System;
using UnityEngine;

// The screen of a location the player's party visits, or defends.
public class LocationScreen : MonoBehaviour
{
    const string Pending = "Encounters and locations: PartyWindow, LocationScreen, EventsWindow, ProduceUtility";

    public static LocationScreen instance;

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

    public void Open(Location _location, Party _party = null)
    {
        throw new NotImplementedException(Pending);
    }

    public void OpenDefenseCombat(Location _location, NPCParty _enemyParty)
    {
        throw new NotImplementedException(Pending);
    }

    public void Back()
    {
        throw new NotImplementedException(Pending);
    }

    public void Close()
    {
        throw new NotImplementedException(Pending);
    }

    public void BuildOwnedList()
    {
        throw new NotImplementedException(Pending);
    }
}
