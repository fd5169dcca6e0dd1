using System;
using UnityEngine;

// The side list of the player's parties and units.
public class UnitTracker : MonoBehaviour
{
    const string Pending = "World map, time and the world's life: WorldMapHex, Tile, GenerateAsset, GameTime and the hourly and daily tick";

    public static UnitTracker instance;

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

    public void Populate()
    {
        throw new NotImplementedException(Pending);
    }

    public void PopulateUnitsExternally()
    {
        throw new NotImplementedException(Pending);
    }

    public void ToggleView()
    {
        throw new NotImplementedException(Pending);
    }

    public void UncoverAllLocations()
    {
        throw new NotImplementedException(Pending);
    }
}
