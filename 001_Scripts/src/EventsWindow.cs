using System;
using UnityEngine;

// The window of the map's events.
public class EventsWindow : MonoBehaviour
{
    const string Pending = "Encounters and locations: PartyWindow, LocationScreen, EventsWindow, ProduceUtility";

    public static EventsWindow instance;

    public int eventNumber;
    public Location SelectedLocation;
    public Tile SelectedTile;
    public Unit EscapedUnit;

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
        throw new NotImplementedException(Pending);
    }

    public void GameReset()
    {
        throw new NotImplementedException(Pending);
    }
}
