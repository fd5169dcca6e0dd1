/*
 * Turns a ten-digit seed string into a repeatable world layout written into
 * WorldMapHex.instance.seed. GenerateSeeds derives nine integer seeds from subsets of the digits
 * and makes each one unique through CheckDuplicates. It builds one System.Random per feature from
 * those seeds. It then fills the seed jagged array in a fixed order: block sizes in slot 0, five
 * block groups in slots 1-5, assets in slot 7, then roads in roadCoords, then specials in slot 6.
 * That order is required because assets append to locationCoords, roads connect those locations,
 * and specials avoid locations, roads and the base position captured during asset placement.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using System;
using static WorldMapHex;

public class SeedGeneration : MonoBehaviour
{
    /// <summary>
    /// Holds the nine derived seeds in creation order. GenerateSeeds reads them back by index, so
    /// rngSeeds[k] must be the k-th value passed to CheckDuplicates.
    /// </summary>
    public List<int> rngSeeds = new List<int>();

    /// <summary>
    /// Each feature has its own generator, so a stream's sequence depends only on its own draws.
    /// The order of calls on any one generator still decides the map, so reordering draws changes
    /// every world built from the same seed.
    /// </summary>
    public System.Random randomBlocks;
    public System.Random randomCycles;
    public System.Random randomBlockX;
    public System.Random randomBlockY;
    public System.Random randomAssetX;
    public System.Random randomAssetY;
    public System.Random randomSpecialX;
    public System.Random randomSpecialY;
    public System.Random randomRoadDir;

    /// <summary>
    /// Grid position of the base shelter. GenerateAssetsXY records it for asset index 3, and
    /// GenerateSpecialsXY uses it to place the first special nearby and keep the others away.
    /// </summary>
    int baseX, baseY;

    //generate a seed from the input string
    //check for duplicates, if theres a dup increase the seed by 1
   
    public void GenerateSeeds(string _seed)
    {
        // Cleared first because CheckDuplicates compares against earlier entries and the
        // generators below index the list from zero.
        rngSeeds.Clear();
        // Shorter seeds are padded with random digits, so the typed string alone can't rebuild the
        // world; the padded string is stored as sharableSeed for that. Only the first ten
        // characters are ever read, and a string of ten or more characters leaves sharableSeed
        // untouched.
        if (_seed.Length < 10)
        {
            while (_seed.Length < 10)
            {
                _seed += UnityEngine.Random.Range(0, 10);
            }

            WorldMapHex.instance.sharableSeed = _seed;
        }
        char[] characters = _seed.ToCharArray();

        char character0 = characters[0];
        char character1 = characters[1];
        char character2 = characters[2];
        char character3 = characters[3];
        char character4 = characters[4];
        char character5 = characters[5];
        char character6 = characters[6];
        char character7 = characters[7];
        char character8 = characters[8];
        char character9 = characters[9];


        // Each seed joins a chosen subset of digits and adds a second subset, both through
        // int.Parse, so a non-digit character such as a letter makes it throw FormatException. The
        // longest term has eight digits, so the sum stays far below int.MaxValue. For
        // "1234567890": 12345678 + 13567 = 12359245.
        int seed0 = int.Parse(character0.ToString() + character1.ToString() + character2.ToString() + character3.ToString() + character4.ToString() + character5.ToString() + character6.ToString() + character7.ToString()) + int.Parse(character0.ToString() + character2.ToString() + character4.ToString() + character5.ToString() + character6.ToString());
        // Adjusts the value if it collides with an earlier seed and then appends it, which is why
        // rngSeeds[0] is used here rather than seed0.
        CheckDuplicates(seed0);
        randomBlocks = new System.Random(rngSeeds[0]);

        // For "1234567890": 125690 + 3478 = 129168. If that equalled an earlier seed,
        // CheckDuplicates would store 129169 instead.
        int seed1 = int.Parse(character0.ToString() + character1.ToString() + character4.ToString() + character5.ToString() + character8.ToString() + character9.ToString()) + int.Parse(character2.ToString() + character3.ToString() + character6.ToString() + character7.ToString());
        CheckDuplicates(seed1);
        randomCycles = new System.Random(rngSeeds[1]);

        int seed2 = int.Parse(character6.ToString() + character7.ToString() + character8.ToString() + character9.ToString()) + int.Parse(character0.ToString() + character1.ToString() + character2.ToString() + character3.ToString());
        CheckDuplicates(seed2);
        randomBlockX = new System.Random(rngSeeds[2]);

        int seed3 = int.Parse(character2.ToString() + character3.ToString() + character2.ToString() + character3.ToString() + character2.ToString() + character3.ToString() + character9.ToString()) + int.Parse(character0.ToString() + character1.ToString() + character5.ToString() + character4.ToString());
        CheckDuplicates(seed3);
        randomBlockY = new System.Random(rngSeeds[3]);
       
        int seed4 = int.Parse(character0.ToString() + character2.ToString() + character4.ToString() + character6.ToString() + character8.ToString()) + int.Parse(character1.ToString() + character3.ToString() + character5.ToString() + character7.ToString() + character9.ToString());
        CheckDuplicates(seed4);
        randomAssetX = new System.Random(rngSeeds[4]);
       
        int seed5 = int.Parse(character5.ToString() + character5.ToString() + character6.ToString() + character6.ToString() + character7.ToString() + character7.ToString()) + int.Parse(character0.ToString() + character0.ToString() + character1.ToString() + character1.ToString());
        CheckDuplicates(seed5);
        randomAssetY = new System.Random(rngSeeds[5]);
 
        int seed6 = int.Parse(character4.ToString() + character5.ToString() + character6.ToString() + character7.ToString() + character4.ToString() + character5.ToString() + character6.ToString() + character7.ToString()) + int.Parse(character3.ToString() + character2.ToString() + character1.ToString() + character0.ToString());
        CheckDuplicates(seed6);
        randomSpecialX = new System.Random(rngSeeds[6]);
       
        int seed7 = int.Parse(character2.ToString() + character3.ToString() + character4.ToString() + character5.ToString() + character2.ToString() + character3.ToString() + character4.ToString() + character5.ToString()) + int.Parse(character7.ToString() + character8.ToString() + character9.ToString() + character7.ToString() + character8.ToString() + character9.ToString());
        CheckDuplicates(seed7);
        randomSpecialY = new System.Random(rngSeeds[7]);
        
        int seed8 = int.Parse(character1.ToString() + character3.ToString() + character5.ToString() + character7.ToString() + character1.ToString() + character3.ToString() + character5.ToString() + character7.ToString()) + int.Parse(character9.ToString() + character8.ToString() + character7.ToString() + character6.ToString() + character5.ToString());
        CheckDuplicates(seed8);
        randomRoadDir = new System.Random(rngSeeds[8]);




        //blocks
        WorldMapHex.instance.seed[0] = new int[1][];
        // Five block-group sizes, each from 7 to 16 because the upper bound of Next is exclusive.
        // They are doubled below to give 14 to 32 clusters per group.
        WorldMapHex.instance.seed[0][0] = new int[] { randomBlocks.Next(7, 17), (randomBlocks.Next(7, 17)), randomBlocks.Next(7, 17), randomBlocks.Next(7, 17), randomBlocks.Next(7, 17) };

        // Arguments are index, size, count, minX, maxX, minY, maxY. size sets both the points per
        // cluster and the spread of each point. Groups 4 and 5 start X at 1.
        GenerateBlocksXY(1, 3, WorldMapHex.instance.seed[0][0][0]*2, 0, WorldMapHex.gridWidth-6, 0, WorldMapHex.gridWidth-6); //A blob
        GenerateBlocksXY(2, 2, WorldMapHex.instance.seed[0][0][1]*2, 0, WorldMapHex.gridWidth - 4, 0, WorldMapHex.gridWidth - 4); //B dot
        GenerateBlocksXY(3, 1, WorldMapHex.instance.seed[0][0][2]*2, 0, WorldMapHex.gridWidth - 1, 0, WorldMapHex.gridWidth - 1); //C thread
        GenerateBlocksXY(4, 2, WorldMapHex.instance.seed[0][0][3]*2, 1, WorldMapHex.gridWidth - 4, 0, WorldMapHex.gridWidth - 4); //D river
        GenerateBlocksXY(5, 1, WorldMapHex.instance.seed[0][0][4]*2, 1, WorldMapHex.gridWidth - 1, 0, WorldMapHex.gridWidth - 1); //E noise


        //Assets
        WorldMapHex.instance.seed[7] = new int[9][];
        // seed[7][0] holds the count for each of the eight asset kinds, and seed[7][k+1] holds
        // their x,y pairs, hence nine rows.
        WorldMapHex.instance.seed[7][0] = new int[8];

        // Order matters here. Each placed asset is appended to locationCoords, so later kinds are
        // kept away from earlier ones. Index 3 must run before the specials because it records
        // baseX and baseY.
        GenerateAssetsXY(0, 1, 25, WorldMapHex.gridWidth - 3, 10, WorldMapHex.gridHeight - 3); //IME
        GenerateAssetsXY(1, GameData.industryToGenerate, 4, WorldMapHex.gridWidth - 4, 4, WorldMapHex.gridHeight - 4); //industry
        GenerateAssetsXY(2, GameData.settlementsToGenerate, 4, WorldMapHex.gridWidth - 4, 4, WorldMapHex.gridHeight - 4); //settlements
        GenerateAssetsXY(3, 1, 16, WorldMapHex.gridWidth - 16, 16, WorldMapHex.gridHeight - 16); //base shelter
        GenerateAssetsXY(4, 1, 14, WorldMapHex.gridWidth - 5, 14, WorldMapHex.gridHeight - 5); //forest shelter
        GenerateAssetsXY(5, 2, 10, WorldMapHex.gridWidth - 3, 10, WorldMapHex.gridHeight - 3); //beach shelter
        GenerateAssetsXY(6, 2, 10, WorldMapHex.gridWidth - 3, 10, WorldMapHex.gridHeight - 3); //Caves
        GenerateAssetsXY(7, 1, 10, WorldMapHex.gridWidth - 3, 10, WorldMapHex.gridHeight - 3); //Crash site

        //roads
        FindFurthestLocations();
        // The main road joins the two most distant locations, and FindFurthestLocations has
        // already marked both as connected.
        GenerateRoadXY(WorldMapHex.instance.gridPosA, WorldMapHex.instance.gridPosB, true);

        // Every other location gets one side road, to its nearest unconnected location or to the
        // nearest main-road tile. Marking it connected before the search keeps later locations
        // from choosing it as a target.
        for (int i = 0; i < WorldMapHex.instance.locationCoords.Count; i++)
        {
            WorldMapHex.instance.gridPosA = WorldMapHex.instance.locationCoords[i];
            if (!WorldMapHex.instance.connectedLocations.Contains(WorldMapHex.instance.gridPosA))
            {
                WorldMapHex.instance.connectedLocations.Add(WorldMapHex.instance.gridPosA);
                FindClosestLocation();
                GenerateRoadXY(WorldMapHex.instance.gridPosA, WorldMapHex.instance.gridPosB, false);
            }

        }

        //specials
        GenerateSpecialsXY(6, TileSpritesHexArray.instance.SpecialSprites.Length);
    }

    /// <summary>
    /// Steps n upward until it isn't in rngSeeds, then appends it. The list never holds a
    /// duplicate, and its order matches the calling order. Inputs 5, 5, 6 are stored as 5, 6, 7.
    /// </summary>
    private void CheckDuplicates(int n)
    {
        while (rngSeeds.Contains(n))
        {
            n++;
        }

        rngSeeds.Add(n);
    }

    /// <summary>
    /// Fills seed[index] with count clusters, each a flat array of x,y pairs. randomCycles sets how
    /// many points a cluster has. Each point is a random anchor in [min, max) plus an offset of 0
    /// up to 2*size-2, drawn from randomBlockX or randomBlockY.
    /// </summary>
    void GenerateBlocksXY(int index, int size, int count, int minX, int maxX, int minY, int maxY)
    {
        WorldMapHex.instance.seed[index] = new int[count][];
        for (int i = 0; i < count; i++)
        {

            // Next(10, 10 * size) returns 10 when size is 1, because equal bounds give the lower
            // one, so size-1 groups always get ten points. Size 3 gives 10 to 29.
            int cycles = randomCycles.Next(10, 10 * size);
            WorldMapHex.instance.seed[index][i] = new int[cycles * 2];
            for (int j = 0; j < cycles * 2; j += 2)
            {
                // Three draws per axis per point, in argument order: anchor, then spread, then the
                // final coordinate. For size 1 the spread Next(1, 2) is always 1, so the point
                // equals its anchor. For size 2 the spread is 2 or 3, giving an offset of 0 to 2.
                int randMinX = randomBlockX.Next(minX, maxX);
                int randMinY = randomBlockY.Next(minY, maxY);
                WorldMapHex.instance.seed[index][i][j] = randomBlockX.Next(randMinX, randMinX + randomBlockX.Next(size, size * 2));
                WorldMapHex.instance.seed[index][i][j + 1] = randomBlockY.Next(randMinY, randMinY + randomBlockY.Next(size, size * 2));
            }
        }
    }

    /// <summary>
    /// Places count assets of one kind, stores count in seed[7][0][index] and the pairs in
    /// seed[7][index+1], and appends each accepted point to locationCoords. A candidate is rejected
    /// when it lies closer than minDistance to any existing location or sits on a tile of type 4.
    /// TileGrid is indexed [y, x] and must already hold tiles.
    /// </summary>
    void GenerateAssetsXY(int index, int count, int minX, int maxX, int minY, int maxY)
    {
        WorldMapHex.instance.seed[7][0][index] = count;

        WorldMapHex.instance.seed[7][index+1] = new int[count * 2];
        for (int i = 0; i < count * 2; i += 2)
        {
            // The first candidate draws Y from randomAssetX and X from randomAssetY, while the
            // retries below draw from the opposite pairing. Changing either pairing changes every
            // map built from a seed.
            int assetY = randomAssetX.Next(minY, maxY);
            int assetX = randomAssetY.Next(minX, maxX);

            Vector2 thisCoord = new Vector2(assetX, assetY);

            bool locationNearby = false;
            int minDistance = 3;

            for (int j = 0; j < WorldMapHex.instance.locationCoords.Count; j++)
            {
                if (Vector2.Distance(thisCoord, WorldMapHex.instance.locationCoords[j]) < minDistance)
                {
                    locationNearby = true;
                }
            }

            if (WorldMapHex.instance.TileGrid[assetY, assetX].tileType == 4)
            {
                locationNearby = true;
            }

            // After every 14 failed attempts, minDistance drops by one and the counter resets to
            // 0. The counter never reaches 15, so the loop ends only when a candidate passes. Once
            // minDistance is 0 the distance test can't reject, since Distance is never negative,
            // and only type-4 tiles still do.
            int dropDistanceCounter = 0;
            while (locationNearby && dropDistanceCounter < 15)
            {
                dropDistanceCounter++;
                assetY = randomAssetY.Next(minY, maxY);
                assetX = randomAssetX.Next(minX, maxX);
                thisCoord = new Vector2(assetX, assetY);

                int statementCounter = 0;

                for (int h = 0; h < WorldMapHex.instance.locationCoords.Count; h++)
                {
                    if (Vector2.Distance(thisCoord, WorldMapHex.instance.locationCoords[h]) < minDistance || WorldMapHex.instance.TileGrid[assetY, assetX].tileType == 4)
                    {
                        statementCounter++;
                    }
                } 

                if (WorldMapHex.instance.TileGrid[assetY, assetX].tileType == 4)
                {
                    statementCounter++;
                }

                // statementCounter only matters as zero or non-zero: any nearby location or a
                // type-4 tile keeps the loop going.
                if (statementCounter == 0)
                {
                    locationNearby = false;
                }

                if (dropDistanceCounter == 14)
                {
                    minDistance--;
                    dropDistanceCounter = 0;
                }
            }               

            // Only the base shelter kind (index 3, count 1) records its position for the specials.
            if(index == 3)
            {
                baseX = assetX;
                baseY = assetY;
            }

            WorldMapHex.instance.seed[7][index + 1][i] = assetX;
            WorldMapHex.instance.seed[7][index + 1][i + 1] = assetY;
            WorldMapHex.instance.locationCoords.Add(new Vector2(assetX, assetY));
        }
    }

    /// <summary>
    /// Places count specials in seed[index][0] as x,y pairs and records each in specialCoords. The
    /// first is drawn from baseX-4..baseX+3 and baseY-4..baseY+3. The others are drawn from [5,
    /// size-5) on each axis. Any candidate on a location, a road tile or an earlier special is
    /// redrawn, with no retry limit.
    /// </summary>
    void GenerateSpecialsXY(int index, int count)
    {
        WorldMapHex.instance.seed[index] = new int[1][];

        WorldMapHex.instance.seed[index][0] = new int[count*2];
        for (int i = 0; i < count * 2; i += 2)
        {
            int specialY = 0;
            int specialX = 0;

                if(i == 0) //first coord MUST be near the base (for favor save list, headless blueprint bag)
                {
                    specialX = randomSpecialX.Next(baseX - 4, baseX + 4);
                    specialY = randomSpecialY.Next(baseY - 4, baseY + 4);
                }
                else
                {
                    specialX = randomSpecialX.Next(5, WorldMapHex.gridWidth - 5);
                    specialY = randomSpecialY.Next(5, WorldMapHex.gridHeight - 5);
                }

   
            Vector2 thisCoord = new Vector2(specialX, specialY);

            bool collision = false;

            if (WorldMapHex.instance.locationCoords.Contains(thisCoord) || WorldMapHex.instance.roadCoords.Contains(thisCoord) || WorldMapHex.instance.specialCoords.Contains(thisCoord))
            {
                collision = true;
            }

            // Specials after the first are rejected when either coordinate is within 4 of the
            // base. This excludes whole bands of rows and columns through the base, not only a
            // square. With baseX 20, every X from 16 to 24 is refused.
            if (i != 0 && (Mathf.Abs(specialX - baseX) <= 4 || Mathf.Abs(specialY - baseY) <= 4))
            {
                collision = true;
            }

            while (collision)
            {
                if (i == 0)
                {
                    specialX = randomSpecialX.Next(baseX - 4, baseX + 4);
                    specialY = randomSpecialY.Next(baseY - 4, baseY + 4);
                }
                else
                {
                    specialX = randomSpecialX.Next(5, WorldMapHex.gridWidth - 5);
                    specialY = randomSpecialY.Next(5, WorldMapHex.gridHeight - 5);
                }

                thisCoord = new Vector2(specialX, specialY);

                if (!WorldMapHex.instance.locationCoords.Contains(thisCoord) && !WorldMapHex.instance.roadCoords.Contains(thisCoord) && !WorldMapHex.instance.specialCoords.Contains(thisCoord))
                {
                    collision = false;
                }

                // Re-applied after the free-tile test, so a spot that is free but inside the base
                // bands still forces another draw.
                if(i != 0 && (Mathf.Abs(specialX - baseX) <= 4 || Mathf.Abs(specialY - baseY) <= 4))
                {
                    collision = true;
                }

                //no specials in locations or in roads
            }

            WorldMapHex.instance.seed[index][0][i] = specialX;
            WorldMapHex.instance.seed[index][0][i + 1] = specialY;
            WorldMapHex.instance.specialCoords.Add(thisCoord);
        }
    }

    /// <summary>
    /// Walks tile by tile from _locA to _locB, adding each visited tile, the start included, to
    /// roadCoords, and to mainRoadCoords for the main road. dirA and dirB are the X and Y steps
    /// toward the target. The loop ends on exact equality with _locB, which is reached because each
    /// step moves X or Y by at most one toward the target.
    /// </summary>
    void GenerateRoadXY(Vector2 _locA, Vector2 _locB, bool _mainRoad)
    {
        int dirA = (_locA.x > _locB.x) ? -1 : 1;
        int dirB = (_locA.y > _locB.y) ? -1 : 1;
       
       

        Vector2 currentCoord = _locA;
        Vector2 checkCoordA = Vector2.zero;
        Vector2 checkCoordB = Vector2.zero;

        WorldMapHex.instance.roadCoords.Add(currentCoord);
        if (_mainRoad)
        {
            WorldMapHex.instance.mainRoadCoords.Add(currentCoord);
        }

        while (currentCoord != _locB)
        {
            if (currentCoord.x != _locB.x && currentCoord.y != _locB.y)
            {
                // When one more X step would reach the target column, candidate A becomes the
                // row-changing step instead of a plain X step.
                if (currentCoord.x + dirA == _locB.x)
                {
                    if (currentCoord.y % 2 == 0)
                    {
                        checkCoordA = (dirA == 1) ? (new Vector2(currentCoord.x, currentCoord.y + dirB)) : (new Vector2(currentCoord.x + dirA, currentCoord.y + dirB));
                    }
                    else
                    {
                        checkCoordA = (dirA == 1) ? (new Vector2(currentCoord.x + dirA, currentCoord.y + dirB)) : (new Vector2(currentCoord.x, currentCoord.y + dirB));
                    }
                }
                else
                {
                    checkCoordA = new Vector2(currentCoord.x + dirA, currentCoord.y);
                }

                // Row parity picks the neighbour in the next row. From an even row, moving right
                // keeps X and moving left takes X-1. From an odd row, moving right takes X+1 and
                // moving left keeps X.
                if (currentCoord.y % 2 == 0)
                {
                    checkCoordB = (dirA == 1) ? (new Vector2(currentCoord.x, currentCoord.y + dirB)) : (new Vector2(currentCoord.x + dirA, currentCoord.y + dirB));
                }
                else
                {
                    checkCoordB = (dirA == 1) ? (new Vector2(currentCoord.x + dirA, currentCoord.y + dirB)) : (new Vector2(currentCoord.x, currentCoord.y + dirB));
                }

                // A step onto an existing road tile is preferred, so side roads merge into earlier
                // roads. Only when neither candidate is on a road does randomRoadDir pick one with
                // a coin flip.
                if (WorldMapHex.instance.roadCoords.Contains(checkCoordA))
                {
                    currentCoord = checkCoordA;
                }
                else if (WorldMapHex.instance.roadCoords.Contains(checkCoordB))
                {
                    currentCoord = checkCoordB;
                }
                else
                {
                    if (randomRoadDir.Next(0, 2) == 0)
                    {
                        currentCoord = checkCoordA;
                    }
                    else
                    {
                        currentCoord = checkCoordB;
                    }

                }              
            }
            else if (currentCoord.x == _locB.x)
            {
                // Once the column matches, the walk keeps X and steps along Y until it reaches the
                // target row.
                currentCoord = new Vector2(currentCoord.x, currentCoord.y + dirB);
            }
            else if (currentCoord.y == _locB.y)
            {
                currentCoord = new Vector2(currentCoord.x + dirA, currentCoord.y);
            }

            WorldMapHex.instance.roadCoords.Add(currentCoord);
            if (_mainRoad)
            {
                WorldMapHex.instance.mainRoadCoords.Add(currentCoord);
            }
        }
    }

    /// <summary>
    /// Compares every ordered pair of locations and keeps the pair with the greatest distance.
    /// gridPosA and gridPosB are replaced only when a distance beats the current tileDistance,
    /// which this method doesn't reset.
    /// </summary>
    public void FindFurthestLocations()
    {
        foreach (Vector2 loc in WorldMapHex.instance.locationCoords)
        {
            foreach (Vector2 _loc in WorldMapHex.instance.locationCoords)
            {
                float dist = Vector2.Distance(loc, _loc);
                if (dist > WorldMapHex.instance.tileDistance)
                {
                    WorldMapHex.instance.gridPosA = loc;
                    WorldMapHex.instance.gridPosB = _loc;
                    WorldMapHex.instance.tileDistance = dist;
                }
            }
        }
        // Both ends are marked connected, so the side-road loop skips them.
        WorldMapHex.instance.connectedLocations.Add(WorldMapHex.instance.gridPosA);
        WorldMapHex.instance.connectedLocations.Add(WorldMapHex.instance.gridPosB);
    }

    /// <summary>
    /// Sets gridPosB to the nearest target for gridPosA. It first takes the closest location that
    /// isn't gridPosA and isn't yet connected, then any main-road tile that is closer still.
    /// Resetting tileDistance to a huge value lets the first candidate win, so gridPosB is always
    /// set while mainRoadCoords is non-empty.
    /// </summary>
    private void FindClosestLocation()
    {
        float dist = 0;
        WorldMapHex.instance.tileDistance = 1000000000;

        foreach (Vector2 loc in WorldMapHex.instance.locationCoords)
        {
            dist = Vector2.Distance(WorldMapHex.instance.gridPosA, loc);
            if (dist < WorldMapHex.instance.tileDistance && WorldMapHex.instance.gridPosA != loc && !WorldMapHex.instance.connectedLocations.Contains(loc))
            {
               WorldMapHex.instance.gridPosB = loc;
               WorldMapHex.instance.tileDistance = dist;
            }
        }
        foreach (Vector2 thisLoc in WorldMapHex.instance.mainRoadCoords)
        {
            dist = Vector2.Distance(WorldMapHex.instance.gridPosA, thisLoc);
            if (dist < WorldMapHex.instance.tileDistance)
            {
                WorldMapHex.instance.gridPosB = thisLoc;
                WorldMapHex.instance.tileDistance = dist;
            }
        }
    }
}
