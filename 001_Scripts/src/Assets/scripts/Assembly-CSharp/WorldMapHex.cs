using System;
using System.Collections.Generic;
using UnityEngine;

// The hex world map: its grid of tiles and the seed it is generated from.
public class WorldMapHex : MonoBehaviour
{
    const string Pending = "World map, time and the world's life: WorldMapHex, Tile, GenerateAsset, GameTime and the hourly and daily tick";

    public static WorldMapHex instance;

    public static int gridWidth;
    public static int gridHeight;

    [Header("Map")]
    public GameObject MapArea;
    public Tile[,] TileGrid;
    public int gridWidthAccess;

    [Header("Seed")]
    public int[][][] seed;
    public string sharableSeed;
    public string roadString;
    public string locationString;

    [Header("Generation")]
    public Vector2 gridPosA;
    public Vector2 gridPosB;
    public float tileDistance;
    public List<Vector2> locationCoords;
    public List<Vector2> connectedLocations;
    public List<Vector2> roadCoords;
    public List<Vector2> mainRoadCoords;
    public List<Vector2> specialCoords;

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

    public void CreateNewMap()
    {
        throw new NotImplementedException(Pending);
    }

    public void GameReset()
    {
        throw new NotImplementedException(Pending);
    }
}
