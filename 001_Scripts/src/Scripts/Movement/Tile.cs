using System;
using System.Collections.Generic;
using UnityEngine;

// One hex of the world map.
public class Tile : MonoBehaviour
{
    const string Pending = "World map, time and the world's life: WorldMapHex, Tile, GenerateAsset, GameTime and the hourly and daily tick";

    [Header("Pathfinding")]
    public int fCost;
    public int gCost;
    public int hCost;
    public Vector2 parentCoords;
    public int tileType;
    public float movementSpeed;
    public bool allowMovement;
    public bool isLocation;
    public bool isRoad;

    [Header("Contents")]
    public List<Unit> UnitsAttached;
    public List<LandSailSchematic> SchematicsAttached;
    public List<ArtillerySchematic> ArtillerySchematicsAttached;

    [Header("Events")]
    public bool eventTrigger;
    public int eventNumber;
    public bool eventWindowShowMultipleTimes;

    [Header("Sprites")]
    public SpriteRenderer DestructionSprite;

    public bool CheckIfEmpty()
    {
        throw new NotImplementedException(Pending);
    }

    public void ChangeTileSprite()
    {
        throw new NotImplementedException(Pending);
    }

    public void PlayTileDustAnimation()
    {
        throw new NotImplementedException(Pending);
    }

    public string Save()
    {
        throw new NotImplementedException(Pending);
    }

    public void Load(string _tile)
    {
        throw new NotImplementedException(Pending);
    }
}
