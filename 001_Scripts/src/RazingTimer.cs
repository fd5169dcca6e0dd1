using System;
using UnityEngine;

// Counts down the razing of locations.
public class RazingTimer : MonoBehaviour
{
    const string Pending = "World map, time and the world's life: WorldMapHex, Tile, GenerateAsset, GameTime and the hourly and daily tick";

    public static RazingTimer instance;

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

    public void RazeLocation(Location _location, int _locationType)
    {
        throw new NotImplementedException(Pending);
    }

    public void GameReset()
    {
        throw new NotImplementedException(Pending);
    }
}
