using System.Collections.Generic;
using UnityEngine;

// One hex of the world map: its terrain (tileType, movementSpeed), what lies on it to scavenge, its event,
// and the sprite that shows it. WorldMapHex lays the tiles; a location is a component on its tile.
public class Tile : MonoBehaviour
{
    [Header("Pathfinding")]
    public int fCost;
    public int gCost;
    public int hCost;
    public Vector2 parentCoords;
    public int tileType; // 0 plain, 1 desert, 2 hills, 3 rocks, 4 dry river, 5 wreckage (WorldMapHex)
    public float movementSpeed = 1.0f; // a party's speed is divided by it
    public bool allowMovement = true;
    public bool isLocation;
    public bool isRoad;

    [Header("Contents")]
    public List<Unit> UnitsAttached = new List<Unit>();
    public List<LandSailSchematic> SchematicsAttached = new List<LandSailSchematic>();
    public List<ArtillerySchematic> ArtillerySchematicsAttached = new List<ArtillerySchematic>();
    public int inventoryWood;
    public int inventoryScrap;
    public int inventoryGarbage;
    public int inventoryRubber;

    [Header("Events")]
    public bool eventTrigger;
    public int eventNumber;
    public bool eventWindowShowMultipleTimes;

    [Header("Sprites")]
    public SpriteRenderer TileSprite;
    public SpriteRenderer DestructionSprite;
    public GameObject DustCloud;

    // Nothing left to scavenge on the tile (its schematics are counted apart).
    public bool CheckIfEmpty()
    {
        return inventoryWood == 0 && inventoryScrap == 0 && inventoryGarbage == 0 && inventoryRubber == 0;
    }

    // Shows the blueprint while the tile still holds it, else the road or the terrain.
    public void ChangeTileSprite()
    {
        if (SchematicsAttached.Count != 0)
        {
            TileSprite.sprite = TileSpritesHexArray.instance.SpecialSprites[SchematicsAttached[0].schematicNumber];
        }
        else if (ArtillerySchematicsAttached.Count != 0)
        {
            TileSprite.sprite = TileSpritesHexArray.instance.SpecialSprites[6 + ArtillerySchematicsAttached[0].schematicNumber];
        }
        else if (isRoad)
        {
            TileSprite.sprite = WorldMapHex.instance.RoadSprite;
        }
        else
        {
            TileSprite.sprite = WorldMapHex.instance.TerrainSprites[tileType];
        }
    }

    // A dust storm blows over the tile for a few seconds.
    public void PlayTileDustAnimation()
    {
        if (DustCloud == null)
        {
            DustCloud = new GameObject("Dust");
            DustCloud.transform.SetParent(transform, false);
            DustCloud.AddComponent<SpriteRenderer>().sortingOrder = 10;
            DustCloud.AddComponent<Animation>();
        }
        DustCloud.GetComponent<Animation>().Play("TileDust");
        CancelInvoke("EndTileDust");
        Invoke("EndTileDust", 3f);
    }

    void EndTileDust()
    {
        Destroy(DustCloud);
    }

    public string Save()
    {
        string schematics = SchematicsAttached.Count == 0 ? "null" : string.Join("-", SchematicsAttached.ConvertAll(item => item.schematicNumber));
        string artillery = ArtillerySchematicsAttached.Count == 0 ? "null" : string.Join("-", ArtillerySchematicsAttached.ConvertAll(item => item.schematicNumber));

        return tileType + "|" + movementSpeed + "|" + allowMovement + "|" + isLocation + "|" + isRoad + "|" +
            eventTrigger + "|" + eventNumber + "|" + eventWindowShowMultipleTimes + "|" +
            inventoryWood + "|" + inventoryScrap + "|" + inventoryGarbage + "|" + inventoryRubber + "|" +
            schematics + "|" + artillery;
    }

    public void Load(string _tile)
    {
        string[] array = _tile.Split('|');

        tileType = int.Parse(array[0]);
        movementSpeed = float.Parse(array[1]);
        allowMovement = array[2] == "True";
        isLocation = array[3] == "True";
        isRoad = array[4] == "True";
        eventTrigger = array[5] == "True";
        eventNumber = int.Parse(array[6]);
        eventWindowShowMultipleTimes = array[7] == "True";
        inventoryWood = int.Parse(array[8]);
        inventoryScrap = int.Parse(array[9]);
        inventoryGarbage = int.Parse(array[10]);
        inventoryRubber = int.Parse(array[11]);

        SchematicsAttached.Clear();
        if (array[12] != "null")
        {
            foreach (string number in array[12].Split('-'))
            {
                SchematicsAttached.Add(new LandSailSchematic(int.Parse(number)));
            }
        }

        ArtillerySchematicsAttached.Clear();
        if (array[13] != "null")
        {
            foreach (string number in array[13].Split('-'))
            {
                ArtillerySchematicsAttached.Add(new ArtillerySchematic(int.Parse(number)));
            }
        }
    }
}
