using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The hex world map: its grid of tiles and the seed it is generated from.
// Rows are offset: an odd row lies half a hex to the right (the neighbours of PartyMovement/Pathing.CheckAdjacent).
// World units are pixels: a hex is 100 wide, as the parties' radii (agro 300, trap 350, view 410) measure them.
public class WorldMapHex : MonoBehaviour
{
    public static WorldMapHex instance;

    // The grid the seed's ranges take (SeedGeneration): square, as the blocks' rows are bounded by gridWidth too,
    // and the least that its assets fit in (the base shelter from 16 to gridWidth - 16, the citadel from 25 to
    // gridWidth - 3): the player's hideout lies at the centre, hex (16, 16).
    public static int gridWidth = 32;
    public static int gridHeight = 32;

    [Header("Map")]
    public GameObject MapArea;
    public Tile[,] TileGrid;
    public int gridWidthAccess;
    public SeedGeneration SeedGenerator;
    public float hexWidth = 100f;
    public float rowHeight = 86.6f; // hexes of 100 touch their six neighbours
    // a hex's corners (pointed at top and bottom), for the collider a click on the map finds
    static readonly Vector2[] hexCorners = { new Vector2(0, 57.7f), new Vector2(-50, 28.9f), new Vector2(-50, -28.9f),
        new Vector2(0, -57.7f), new Vector2(50, -28.9f), new Vector2(50, 28.9f) };

    [Header("Sprites")]
    public Sprite[] TerrainSprites = new Sprite[6]; // plain, desert, hills, rocks, dry river, wreckage
    public Sprite RoadSprite;
    public Sprite CitadelSprite;

    [Header("Seed")]
    public int[][][] seed;
    public string sharableSeed = "";
    public string roadString;
    public string locationString;

    [Header("Generation")]
    public Vector2 gridPosA;
    public Vector2 gridPosB;
    public float tileDistance;
    public List<Vector2> locationCoords = new List<Vector2>();
    public List<Vector2> connectedLocations = new List<Vector2>();
    public List<Vector2> roadCoords = new List<Vector2>();
    public List<Vector2> mainRoadCoords = new List<Vector2>();
    public List<Vector2> specialCoords = new List<Vector2>();

    // The blocks of the seed (seed[1..5]: blob, dot, thread, river, noise) paint squares of this side from each
    // point (the room SeedGeneration leaves them at the grid's edge), each a terrain of its own: its tileType is the
    // block's index, later blocks over earlier ones.
    static readonly int[] blockSizes = { 0, 3, 2, 1, 2, 1 };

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
        MapArea.name = "MapGridHex"; // SaveLoad finds the map by this name
    }

    // Lays the grid, generates the seed (a seed of fewer than 10 digits is padded at random) and builds
    // terrain, roads, specials and locations from it; a new game (not a load) then gets the player's party.
    public void CreateNewMap()
    {
        gridWidthAccess = gridWidth;
        ClearGeneration();
        seed = new int[8][][];

        LayTiles();
        SeedGenerator.GenerateSeeds(sharableSeed);
        PaintTerrain();
        PlaceSpecials();
        PlaceLocations();

        foreach (Tile tile in Lists.TilesList)
        {
            tile.ChangeTileSprite();
        }

        roadString = string.Join("|", roadCoords.ConvertAll(item => item.x + "," + item.y));
        locationString = string.Join("|", locationCoords.ConvertAll(item => item.x + "," + item.y));

        if (!GameData.isLoading)
        {
            GenerateAsset.instance.GenerateRaiderParty(Lists.PlayerBaseList[0].LocationVector, MapArea.transform);
        }
    }

    void LayTiles()
    {
        TileGrid = new Tile[gridWidth, gridHeight];
        for (int y = 0; y < gridHeight; y++)
        {
            for (int x = 0; x < gridWidth; x++)
            {
                GameObject hex = new GameObject("Tile-" + x + "-" + y);
                hex.transform.SetParent(MapArea.transform, false);
                hex.transform.position = new Vector3(x * hexWidth + (y % 2) * hexWidth / 2, y * rowHeight, 0);

                // the hex itself: what a click's raycast finds and what a party meets at a location
                PolygonCollider2D area = hex.AddComponent<PolygonCollider2D>();
                area.points = hexCorners;
                area.isTrigger = true;

                Tile tile = hex.AddComponent<Tile>();
                tile.TileSprite = hex.AddComponent<SpriteRenderer>();
                tile.TileSprite.sortingOrder = -1000;

                // the ground a party stands on (PartyMovement/Pathing keep it as CurrentTile)
                GameObject ground = new GameObject("Movement");
                ground.tag = "Movement";
                ground.transform.SetParent(hex.transform, false);
                CircleCollider2D groundArea = ground.AddComponent<CircleCollider2D>();
                groundArea.radius = hexWidth * 0.4f;
                groundArea.isTrigger = true;

                TileGrid[x, y] = tile;
                Lists.TilesList.Add(tile);
            }
        }
    }

    void PaintTerrain()
    {
        for (int block = 1; block <= 5; block++)
        {
            int size = blockSizes[block];
            foreach (int[] points in seed[block])
            {
                for (int i = 0; i < points.Length; i += 2)
                {
                    for (int dx = 0; dx < size; dx++)
                    {
                        for (int dy = 0; dy < size; dy++)
                        {
                            TileGrid[points[i] + dx, points[i + 1] + dy].tileType = block;
                        }
                    }
                }
            }
        }

        System.Random scavenge = SeedGenerator.randomBlocks;
        foreach (Tile tile in Lists.TilesList)
        {
            switch (tile.tileType)
            {
                case 1:
                    tile.movementSpeed = GameData.desertSpeed;
                    break;
                case 2:
                    tile.movementSpeed = GameData.hillSpeed;
                    break;
                case 3:
                    tile.movementSpeed = GameData.rockSpeed;
                    break;
                case 5:
                    // wreckage: what there is to scavenge (wood as much as scrap), times MiscData.scavengeMultiplier
                    tile.movementSpeed = GameData.hillSpeed;
                    tile.inventoryWood = scavenge.Next(0, GameData.scrapGatherAmount) * Raiders.MiscGameData.scavengeMultiplier;
                    tile.inventoryScrap = scavenge.Next(0, GameData.scrapGatherAmount) * Raiders.MiscGameData.scavengeMultiplier;
                    tile.inventoryGarbage = scavenge.Next(0, GameData.garbageGatherAmount) * Raiders.MiscGameData.scavengeMultiplier;
                    tile.inventoryRubber = scavenge.Next(0, GameData.rubberGatherAmount) * Raiders.MiscGameData.scavengeMultiplier;
                    break;
            }
        }

        foreach (Vector2 coords in roadCoords)
        {
            Tile tile = TileGrid[(int)coords.x, (int)coords.y];
            tile.isRoad = true;
            tile.movementSpeed = GameData.roadSpeed;
        }
    }

    // The specials hold the land sail (first six) and artillery (last six) blueprints; each is a tile event.
    void PlaceSpecials()
    {
        for (int i = 0; i < specialCoords.Count; i++)
        {
            Tile tile = TileGrid[(int)specialCoords[i].x, (int)specialCoords[i].y];
            if (i < 6)
            {
                tile.SchematicsAttached.Add(new LandSailSchematic(i));
            }
            else
            {
                tile.ArtillerySchematicsAttached.Add(new ArtillerySchematic(i - 6));
            }
            tile.eventTrigger = true;
            tile.eventNumber = i + 1;
            Lists.SpecialTilesForQuests.Add(tile);
        }
    }

    // The assets of the seed (seed[7]): the citadel, industries, settlements, the player's hideout
    // (base shelter), the enemy hideout (forest shelter), tribes (beach shelters), slavers (caves) and
    // the arms dealer (crash site), each on its tile and initialised through its own class.
    void PlaceLocations()
    {
        for (int asset = 0; asset < 8; asset++)
        {
            for (int n = 0; n < seed[7][0][asset]; n++)
            {
                Tile tile = TileGrid[seed[7][asset + 1][n * 2], seed[7][asset + 1][n * 2 + 1]];
                switch (asset)
                {
                    case 0:
                        Citadel citadel = AddLocation<Citadel>(tile, Lists.CitadelList);
                        citadel.InitializeLocation();
                        citadel.LocationSprite.sprite = CitadelSprite;
                        break;
                    case 1:
                        Industry industry = AddLocation<Industry>(tile, Lists.IndustryList);
                        industry.InitializeLocation(n);
                        industry.LocationSprite.sprite = TileSpritesHexArray.instance.IndustrySprites[industry.produceType];
                        break;
                    case 2:
                        Settlement settlement = AddLocation<Settlement>(tile, Lists.SettlementList);
                        settlement.InitializeLocation(n);
                        settlement.spriteNumber = n;
                        settlement.LocationSprite.sprite = TileSpritesHexArray.instance.SettlementSprites[n];
                        break;
                    case 3:
                        RaiderHideout playerBase = AddLocation<RaiderHideout>(tile, Lists.PlayerBaseList);
                        playerBase.isPlayerBase = true;
                        playerBase.GenerateRaiderBaseName();
                        playerBase.InitializeLocation();
                        playerBase.locationDiscovered = true;
                        playerBase.AssignSpriteHideout();
                        break;
                    case 4:
                        RaiderHideout enemyBase = AddLocation<RaiderHideout>(tile, Lists.EnemyRaiderBaseList);
                        enemyBase.GenerateEnemyRaiderBaseName();
                        enemyBase.InitializeLocation();
                        enemyBase.GenerateEnemyConsumables();
                        enemyBase.GenerateRaiderOrganization();
                        enemyBase.AssignSpriteHideout();
                        break;
                    case 5:
                        Tribe tribe = AddLocation<Tribe>(tile, Lists.TribeList);
                        tribe.InitializeLocation();
                        tribe.locationName = n == 0 ? GameText.tribeOne : GameText.tribeTwo;
                        tribe.LocationSprite.sprite = TileSpritesHexArray.instance.TribeSprites[0];
                        break;
                    case 6:
                        Slavers slavers = AddLocation<Slavers>(tile, Lists.SlaversList);
                        slavers.InitializeLocation();
                        slavers.LocationSprite.sprite = TileSpritesHexArray.instance.SlaversSprites[0];
                        break;
                    default:
                        ArmsDealer armsDealer = AddLocation<ArmsDealer>(tile, Lists.ArmsDealerList);
                        armsDealer.InitializeLocation();
                        armsDealer.LocationSprite.sprite = TileSpritesHexArray.instance.ArmsDealerSprites[0];
                        break;
                }
            }
        }
    }

    // The location on its tile, with its sprite and the destruction shown over it, in the lists that hold it.
    T AddLocation<T>(Tile _tile, IList _list) where T : Location
    {
        _tile.isLocation = true;
        T location = _tile.gameObject.AddComponent<T>();
        location.LocationVector = _tile.transform.position;

        GameObject spriteObject = new GameObject("LocationSprite");
        spriteObject.transform.SetParent(_tile.transform, false);
        location.LocationSprite = spriteObject.AddComponent<SpriteRenderer>();

        GameObject destruction = new GameObject("DestructionSprite");
        destruction.transform.SetParent(_tile.transform, false);
        _tile.DestructionSprite = destruction.AddComponent<SpriteRenderer>();
        destruction.SetActive(false);

        _list.Add(location);
        Lists.MainLocationList.Add(location);
        return location;
    }

    // Forgets the map that was generated (SaveLoad destroys the tiles under MapGridHex).
    public void GameReset()
    {
        TileGrid = null;
        seed = null;
        sharableSeed = "";
        roadString = "";
        locationString = "";
        ClearGeneration();
    }

    void ClearGeneration()
    {
        gridPosA = Vector2.zero;
        gridPosB = Vector2.zero;
        tileDistance = 0;
        locationCoords.Clear();
        connectedLocations.Clear();
        roadCoords.Clear();
        mainRoadCoords.Clear();
        specialCoords.Clear();
    }
}
