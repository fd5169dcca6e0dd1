using System;
using UnityEngine;

// Rolls the random events of the wasteland.
public class EventMonitor : MonoBehaviour
{
    const string Pending = "World map, time and the world's life: WorldMapHex, Tile, GenerateAsset, GameTime and the hourly and daily tick";

    public static EventMonitor instance;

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

    public void RandomEvents()
    {
        throw new NotImplementedException(Pending);
    }
}
