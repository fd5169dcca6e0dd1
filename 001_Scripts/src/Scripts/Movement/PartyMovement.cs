/*
 * Moves a map party in a Unity 2D scene each frame, either straight toward a clicked point or
 * along a hex-grid route, and applies the effects of its movement. Update first recalculates
 * speed, then handles clicks and movement, then refreshes the sprite, fog-of-war visibility and
 * draw order. EffecientPathfinding runs an A*-style search over WorldMapHex.instance.TileGrid,
 * storing costs and parent links on the tiles themselves, and CreatePath turns those links into
 * the path list that CheckMouseMovement walks. Trigger callbacks track the tile underfoot and open
 * location, party or event windows on contact. Save and Load round-trip the target and clicked
 * tile as a pipe-separated string.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using FoW;
using System.Collections;
using System.Collections.Generic;

public class PartyMovement : MonoBehaviour
{
    //Private
    Party ThisParty;
    /// <summary>
    /// Tile whose child collider tagged "Movement" the party is inside; set and cleared by the
    /// trigger callbacks, and used as the speed divisor and sound-pitch check.
    /// </summary>
    Tile CurrentTile;
    /// <summary>
    /// Last tile chosen by a click or side box; the path search stops when it expands this tile,
    /// and the location triggers compare against it when noMovementInterrupt is set.
    /// </summary>
    Tile ClickedTile;
    /// <summary>
    /// Only written and read by Save and Load.
    /// </summary>
    bool partySelected = true;

    //Public
    public bool noMovementInterrupt = false;
    /// <summary>
    /// World point the party finally heads for; its z is kept equal to the party's z so MoveTowards
    /// stays in the 2D plane.
    /// </summary>
    public Vector3 Target;
    Rigidbody2D RigidBody;
    //Renderers
    public SpriteRenderer SpriteRenderer;

    //ChargeHandling
    public SpeechBubble PartySpeechBubble;

    //Pathing
    public List<Vector3> path = new List<Vector3>();
    /// <summary>
    /// Grid coordinates still to expand during a search; cleared at the start of each search.
    /// </summary>
    public List<Vector2> open = new List<Vector2>();
    /// <summary>
    /// Grid coordinates already expanded; CreatePath only builds a path when this holds more than
    /// one entry.
    /// </summary>
    public List<Vector2> closed = new List<Vector2>();
    public bool usePathfinding = false;
    public bool followPath = false;
    public bool clickedSideLocation = false;
    /// <summary>
    /// Set for the duration of EffecientPathfinding; a click does not start a new search while it
    /// is true.
    /// </summary>
    public bool generatingPath = false;
    /// <summary>
    /// Index into path of the waypoint being approached.
    /// </summary>
    public int curPathIndex = 0;
    /// <summary>
    /// When true and usePathfinding is on, Target is recomputed each frame to a neighbouring tile
    /// closer to targetParty.
    /// </summary>
    public bool greedyPathfinding = false;
    public GameObject targetParty;

    public AudioSource MovementAudioSource;

    void Start()
    {
        // Starting with Target at the current position keeps the party still until the first
        // order.
        Target = transform.position;
        RigidBody = GetComponent<Rigidbody2D>();
        ThisParty = GetComponent<Party>();
        MovementAudioSource = MovementSounds.instance.GetComponent<AudioSource>();
    }

    void Update()
    {
        // Speed is recomputed every frame before movement, so changes in captives, laws or terrain
        // take effect on the next step.
        if (Raiders.PlayerOperation.landSailBuilt == false)
        {
            CheckPartySpeed();
        }
        else
        {
            CheckPartySpeedLandSail();
        }
        CheckMouseMovement();
        ChangeSpriteIfMounted();
        ChangeSpriteIfLandSail();
        ShowPartiesInFogOfWarRange();
        // Parties further down the screen draw on top; for example y = 50 gives sortingOrder -5
        // and y = -20 gives 2.
        SpriteRenderer.sortingOrder = (int)(-transform.position.y * 0.1f);
    }

    /// <summary>
    /// Uses this party's FogOfWarUnit.circleRadius as the sight range: parties inside it are shown
    /// and marked discovered, parties outside are hidden along with their speech bubbles, and
    /// locations inside it become discovered.
    /// </summary>
    void ShowPartiesInFogOfWarRange()
    {
        foreach (Party party in Lists.MainPartyList)
        {
            FogOfWarUnit unit = ThisParty.GetComponent<FogOfWarUnit>();
            float distance = Vector3.Distance(party.transform.position, transform.position);
            SpriteRenderer sprite = party.GetComponent<SpriteRenderer>();
            // Discovery is one-way: partyDiscovered is set here and never cleared, while
            // visibility follows distance every frame.
            if (distance <= unit.circleRadius)
            {
                party.partyInViewRadius = true;
                sprite.enabled = true;
                party.partyDiscovered = true;

            }
            else
            {
                party.partyInViewRadius = false;
                sprite.enabled = false;
                if (party.ThisPartyPathing.PartySpeechBubble != null)
                {
                    party.ThisPartyPathing.PartySpeechBubble.SpeechBubbleCanvas.gameObject.SetActive(false);
                }
            }
        }
        foreach (Location location in Lists.MainLocationList)
        {
            FogOfWarUnit unit = ThisParty.GetComponent<FogOfWarUnit>();
            float distance = Vector3.Distance(location.LocationVector , transform.position);
            if (distance <= unit.circleRadius)
            {
                if (location.locationDiscovered == false)
                {
                    location.locationDiscovered = true;
                }
                // Locations are only ever marked discovered; nothing here hides them again when
                // they leave the radius.
                continue;
            }
        }
    }

    /// <summary>
    /// On a left click picks a destination, optionally starting a path search; every frame
    /// afterwards, unless movement is globally frozen, steps the party toward the greedy target,
    /// the current waypoint or Target.
    /// </summary>
    void CheckMouseMovement()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A raycast with zero direction acts as a point query, returning the collider under
            // the cursor's world position.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint((Vector2)Input.mousePosition), Vector2.zero);
            Tile clickedTile = null;
            // Cleared before the hit test so a click on empty ground or a non-tile object leaves
            // no stale ClickedTile.
            ClickedTile = null;
            noMovementInterrupt = false;

            if (hit.collider != null && hit.collider.gameObject.GetComponent<Tile>() != null)
            {
                clickedTile = hit.collider.gameObject.GetComponent<Tile>();
                ClickedTile = clickedTile;
                // Tiles that disallow movement swallow the click, leaving the previous Target
                // unchanged.
                if (hit.collider.gameObject.GetComponent<Tile>().allowMovement == false)
                {
                    return;
                }
            }
            if (ClickedTile == null)
            {
                return;
            }

            // Clicks that land on UI elements are ignored, so pressing a button over the map does
            // not move the party.
            if (!EventSystem.current.IsPointerOverGameObject())
            {
                Target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Without copying the party's z, the camera's z from ScreenToWorldPoint would be
                // used and MoveTowards would drift the party in depth.
                Target.z = transform.position.z;
                DrawMouseClickIcon();
                CameraScroll.instance.lockedOnUnitOnStart = false;
                // Clicking a location tile makes the party ignore other locations crossed on the
                // way.
                if (clickedTile.isLocation)
                {
                    noMovementInterrupt = true;
                }
                bool pathStarted = false;
                if (usePathfinding)
                {
                    // Only location and road tiles get a computed route; any other tile is
                    // approached in a straight line to the click point.
                    if (clickedTile.isLocation || clickedTile.isRoad)
                    {
                        if (generatingPath == false)
                        {
                            followPath = true;
                            greedyPathfinding = false;
                            EffecientPathfinding(transform.position, ClickedTile.transform.position);
                            // Index 0 is the tile the party starts on, so following begins at the
                            // second waypoint.
                            curPathIndex = 1;
                            pathStarted = true;
                        }
                    }
                }
                // Any click that did not start a path cancels both path following and greedy
                // chasing so the straight move below takes over.
                if (!pathStarted)
                {
                    followPath = false;
                    greedyPathfinding = false;
                }
            }
        }

        if (Raiders.MiscGameData.noMovement == false)
        {
            if (usePathfinding)
            {
                if (greedyPathfinding)
                {
                    if (targetParty != null)
                    {
                        // Greedy chasing moves one neighbouring tile at a time, re-chosen every
                        // frame as the target party moves.
                        Target = FindCheapestTileToTarget(targetParty.transform.position);
                    }
                    else
                    {
                        // A destroyed or missing target party ends the chase and the party then
                        // moves toward whatever Target holds.
                        greedyPathfinding = false;
                    }
                }
                if (followPath == true && path.Count > 1)
                {
                    // A waypoint counts as reached within 0.5 world units; the last waypoint is
                    // never advanced past.
                    if (Vector3.Distance(transform.position, path[curPathIndex]) < .5f && curPathIndex != path.Count - 1)
                    {
                        curPathIndex++;
                    }
                    else if (curPathIndex == path.Count - 1)
                    {
                        followPath = false;
                        path.Clear();
                    }
                    if (followPath == true)
                    {
                        MoveToTarget(path[curPathIndex]);
                    }
                    else
                    {
                        MoveToTarget(Target);
                    }

                }
                else
                {
                    MoveToTarget(Target);
                }
            }
            else
            {
                MoveToTarget(Target);
            }

        }
        RotateParty();
        MovementSound();
    }

    void MoveToTarget(Vector3 _target)
    {
        // The step length is speed times GameTime.instance.moveSpeed per call, and Update calls
        // this once per frame.
        transform.position = Vector3.MoveTowards(transform.position, _target, ThisParty.speed * GameTime.instance.moveSpeed);
        //Moving to Target and if condition, isMoving on the party
        if (transform.position != Target)
        {
            ThisParty.isMoving = true;
        }
        else
        {
            ThisParty.isMoving = false;
        }
    }

    /// <summary>
    /// Starts a movement clip when the party moves and none is playing, lowers pitch on tiles whose
    /// movementSpeed is not 1, and stops the clip when the party is idle, frozen, has zero speed,
    /// or is within 5 units of Target.
    /// </summary>
    void MovementSound()
    {
        if (ThisParty.isMoving == true)
        {
            if (!MovementAudioSource.isPlaying)
            {
                // Clip 3 is used with the land sail, otherwise clip 2 when every member is mounted
                // and clip 1 when not.
                if (Raiders.PlayerOperation.landSailBuilt == true)
                {
                    MovementSounds.instance.PlayMovement(3);
                    return;
                }
                else
                {
                    if (ThisParty.CheckAllPartyMounted() == false)
                    {
                        MovementSounds.instance.PlayMovement(1);

                    }
                    else
                    {
                        MovementSounds.instance.PlayMovement(2);
                    }
                }
            }

        }
        //lower pitch at certain conditions
        MovementSounds.instance.GetComponent<AudioSource>().pitch = 1.0f;
        // Pitch is reset to 1.0 above every frame, so leaving a slow tile restores normal pitch
        // immediately.
        if (CurrentTile != null)
        {
            if (CurrentTile.movementSpeed != 1.0f)
            {
                MovementSounds.instance.GetComponent<AudioSource>().pitch = 0.75f;
            }
        }
        //if not moving, stop the movement sound
        if (ThisParty.isMoving == false || Raiders.MiscGameData.noMovement == true || ThisParty.speed == 0)
        {
            MovementSounds.instance.StopMovement();
        }
        //if near target, stop the movement sound
        if (Vector3.Distance(transform.position, Target) < 5.0f)
        {
            MovementSounds.instance.StopMovement();
        }
    }

    /// <summary>
    /// A 180 degree Y rotation mirrors the sprite to face left when Target is left of the party;
    /// the speech bubble gets the same rotation as the party.
    /// </summary>
    void RotateParty()
    {
        //sprite direction
        if (Target.x >= ThisParty.transform.position.x)
        {
            ThisParty.transform.localRotation = Quaternion.Euler(0, 0, 0);
            PartySpeechBubble.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            ThisParty.transform.localRotation = Quaternion.Euler(0, 180, 0);
            PartySpeechBubble.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
    }


    /// <summary>
    /// Scans every GameObject in the scene for one carrying both Camera and CameraFollow and points
    /// each such follower at this party.
    /// </summary>
    void AssignCamera()
    {
        GameObject[] gos = (GameObject[])FindObjectsOfType(typeof(GameObject));//get gameobjects
        Party selectPartyPos = GetComponent<Party>();
        foreach (GameObject go in gos)
        {
            if (go.GetComponent<Camera>() != null && go.GetComponent<CameraFollow>() != null)
            {
                go.GetComponent<CameraFollow>().ChangeTarget(selectPartyPos);
            }
        }
    }

    /// <summary>
    /// Shows the first destination marker at Target.
    /// </summary>
    void DrawMouseClickIcon()
    {
        MouseClickCircle.instance.MouseDestination[0].gameObject.SetActive(true);
        MouseClickCircle.instance.MouseDestination[0].transform.position = new Vector3(Target.x, Target.y, Target.z);
    }

    /// <summary>
    /// Reacts to entering another collider: hideouts, citadels, settlements, industries, tribes,
    /// slavers, arms dealers and NPC parties open their windows and stop the party, a "Movement"
    /// collider updates CurrentTile and the scavenge box, and event tiles open the events window.
    /// Every early return leaves the whole method, so the later tile and event handling is skipped
    /// for that collision.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        // Nothing here runs while GameData.isLoading is true, so restoring a save does not open
        // windows.
        if (col.gameObject.GetComponent<RaiderHideout>() != null && GameData.isLoading == false)
        {
            RaiderHideout locationScreen = col.gameObject.GetComponent<RaiderHideout>().GetComponent<Tile>().GetComponent<RaiderHideout>();
            Tile tmp = col.gameObject.GetComponent<Tile>();
            if (locationScreen.isDestroyed)
            {
                return;
            }
            bool firstHideout = false;
            // firstHideout is true for any hideout that is not the player base; the tutorial only
            // opens at the player base.
            if (!locationScreen.isPlayerBase)
            {
                firstHideout = true;
            }
            if (Raiders.MiscGameData.showTutorials == true && firstHideout == false)
            {
                Tutorial.instance.OpenTutorial(0);
            }
            // Unlike the other location cases, the hideout stops movement before checking for open
            // windows, so the party halts even when a window blocks the screen.
            StopMovement();
            if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
            {
                return;
            }
            RigidBody.velocity = Vector2.zero;
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
            GameSounds.instance.PlayOpenButton();
            // Arriving at a hideout refills the party's water before the base window opens.
            ThisParty.ReplenishWater();
            BanditBaseWindow.instance.Open(locationScreen, ThisParty, null, firstHideout, false);
        }
        if (col.gameObject.GetComponent<Citadel>() != null && GameData.isLoading == false)
        {            
            if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
            {
                return;
            }
            Citadel citadel = col.gameObject.GetComponent<Tile>().GetComponent<Citadel>();
            if (citadel.isDestroyed)
            {
                return;
            }
            // With noMovementInterrupt set, only the clicked destination tile stops the party;
            // other citadels along the route are passed through.
            if (noMovementInterrupt && col.gameObject.GetComponent<Tile>() != ClickedTile)
            {
                return;
            }
            RigidBody.velocity = Vector2.zero;
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
            LocationScreen.instance.Open(citadel, ThisParty);
            GameSounds.instance.PlayOpenButton();
            // The visited flag is set only after all skip checks passed and the screen opened.
            Raiders.MiscGameData.citadelVisited = true;
            StopMovement();
        }
        if (col.gameObject.GetComponent<Settlement>() != null && GameData.isLoading == false)
        {
            if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
            {
                return;
            }
            Settlement settlement = col.gameObject.GetComponent<Tile>().GetComponent<Settlement>();
            if (settlement.isDestroyed)
            {
                return;
            }
            if (noMovementInterrupt && col.gameObject.GetComponent<Tile>() != ClickedTile)
            {
                return;
            }
            RigidBody.velocity = Vector2.zero;
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
            LocationScreen.instance.Open(settlement, ThisParty);
            GameSounds.instance.PlayOpenButton();
            StopMovement();
        }
        if (col.gameObject.GetComponent<Industry>() != null && GameData.isLoading == false)
        {
            if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
            {
                return;
            }
            Industry industry = col.gameObject.GetComponent<Tile>().GetComponent<Industry>();
            if (industry.isDestroyed)
            {
                return;
            }
            if (noMovementInterrupt && col.gameObject.GetComponent<Tile>() != ClickedTile)
            {
                return;
            }
            RigidBody.velocity = Vector2.zero;
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
            LocationScreen.instance.Open(industry, ThisParty);
            GameSounds.instance.PlayOpenButton();
            StopMovement();
        }
        if (col.gameObject.GetComponent<Tribe>() != null && GameData.isLoading == false)
        {
            if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
            {
                return;
            }
            Tribe tribe = col.gameObject.GetComponent<Tile>().GetComponent<Tribe>();
            if (tribe.isDestroyed)
            {
                return;
            }
            if (noMovementInterrupt && col.gameObject.GetComponent<Tile>() != ClickedTile)
            {
                return;
            }
            RigidBody.velocity = Vector2.zero;
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
            LocationScreen.instance.Open(tribe, ThisParty);
            GameSounds.instance.PlayOpenButton();
            StopMovement();
        }
        if (col.gameObject.GetComponent<Slavers>() != null && GameData.isLoading == false)
        {
            if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
            {
                return;
            }
            Slavers slavers = col.gameObject.GetComponent<Tile>().GetComponent<Slavers>();
            if (slavers.isDestroyed)
            {
                return;
            }
            if (noMovementInterrupt && col.gameObject.GetComponent<Tile>() != ClickedTile)
            {
                return;
            }
            RigidBody.velocity = Vector2.zero;
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
            LocationScreen.instance.Open(slavers, ThisParty);
            GameSounds.instance.PlayOpenButton();
            Raiders.MiscGameData.slaversVisited = true;
            StopMovement();
        }
        if (col.gameObject.GetComponent<ArmsDealer>() != null && GameData.isLoading == false)
        {
            if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
            {
                return;
            }
            ArmsDealer armsDealer = col.gameObject.GetComponent<Tile>().GetComponent<ArmsDealer>();
            if (armsDealer.isDestroyed)
            {
                return;
            }
            if (noMovementInterrupt && col.gameObject.GetComponent<Tile>() != ClickedTile)
            {
                return;
            }
            RigidBody.velocity = Vector2.zero;
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
            LocationScreen.instance.Open(armsDealer, ThisParty);
            GameSounds.instance.PlayOpenButton();
            Raiders.MiscGameData.armsDealerVisited = true;
            StopMovement();
        }
        // Any of these five NPC party kinds is handled through its NPCParty component.
        if ((col.gameObject.GetComponent<RaiderParty>() != null || col.gameObject.GetComponent<Caravan>() != null || col.gameObject.GetComponent<RegulatorParty>() != null || col.gameObject.GetComponent<ExpeditionaryParty>() != null || col.gameObject.GetComponent<RefugeeParty>() != null) && GameData.isLoading == false)
        {
            if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
            {
                return;
            }
            // Caravans are skipped while heading to a clicked location, while the other NPC kinds
            // are still engaged.
            if (col.gameObject.GetComponent<Caravan>() != null)
            {
                if (noMovementInterrupt)
                {
                    return;
                }
            }
            NPCParty party = col.gameObject.GetComponent<NPCParty>();
            // Parked parties never open the party window.
            if (party.isParked)
            {
                return;
            }
            RigidBody.velocity = Vector2.zero;
            if (TimePanel.instance.timePaused == false)
            {
                TimePanel.instance.PauseTime();
            }
            PartyWindow.instance.Open(ThisParty, party);
            GameSounds.instance.PlayOpenButton();
            StopMovement();
        }
        // Tile movement colliders are children of their Tile, which is why the parent is checked.
        if (col.CompareTag("Movement") && col.transform.parent.GetComponent<Tile>() != null)
        {

            Tile tile = col.gameObject.transform.parent.GetComponent<Tile>();
            CurrentTile = tile;
            // The scavenge box is shown when the tile holds items or any schematics, and pointed
            // at the tile so it acts on it.
            if (tile.CheckIfEmpty() == false || tile.SchematicsAttached.Count != 0 || tile.ArtillerySchematicsAttached.Count != 0)
            {
                ScreenController.instance.ScavengeBox.gameObject.SetActive(true);
                ScreenController.instance.ScavengeBox.CurrentTile = CurrentTile;
            }
            else
            {
                ScreenController.instance.ScavengeBox.gameObject.SetActive(false);
            }
        }
        // Runs for whatever CurrentTile holds, so entering any collider while standing on an event
        // tile repeats this check.
        if (CurrentTile != null && GameData.isLoading == false)
        {
            Tile eventTile = CurrentTile;
            if (eventTile.eventTrigger == true)
            {
                // Event number 0 is kept out of the sidebar, and the Contains check stops the same
                // tile being listed twice.
                if (!Lists.SpecialTileSideBar.Contains(eventTile) && eventTile.eventNumber != 0)
                {
                    Lists.SpecialTileSideBar.Add(eventTile);
                }
                UnitTracker.instance.Populate();
            }

            if (GameData.isLoading == false && eventTile.eventTrigger == true)
            {
                // An event window opens once per event number unless the tile allows repeats.
                if (!Lists.EventsShown.Contains(eventTile.eventNumber) || eventTile.eventWindowShowMultipleTimes == true)
                {
                    if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen)
                    {
                        return;
                    }
                    // The tile is handed to the events window before it opens.
                    EventsWindow.instance.SelectedTile = eventTile;
                    StopMovement();
                    RigidBody.velocity = Vector2.zero;
                    EventsWindow.instance.Open(eventTile.eventNumber);
                }
            }
        }
    }

    /// <summary>
    /// CurrentTile is only cleared when leaving the same tile, so entering the next tile before
    /// leaving the old one keeps the new tile.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("Movement") && col.transform.parent.GetComponent<Tile>() != null &&
            CurrentTile == col.transform.parent.GetComponent<Tile>())
        {
            CurrentTile = null;

        }
    }

    /// <summary>
    /// Builds speed from basePlayerSpeed: minus 0.3 with any captives, minus 0.07 under law 5, plus
    /// compassSpeedBonus, plus 0.07 under law 10, plus 0.03 per mobilization level, plus camelSpeed
    /// when all are mounted, then divides by the tile's movementSpeed. With a base of 1.0, captives
    /// and mobilization level 2: 1.0 - 0.3 + 0.06 = 0.76, and on a tile with movementSpeed 2 the
    /// result is 0.38.
    /// </summary>
    void CheckPartySpeed()
    {
        //party speed handling
        ThisParty.speed = GameData.basePlayerSpeed;

        if (ThisParty.captives != 0)
        {
            ThisParty.speed = ThisParty.speed - 0.3f;
        }
        // The law, compass and mobilization terms apply only to the player's own party.
        if (ThisParty.isPlayerParty)
        {
            if (Raiders.PlayerOperation.CheckLawAdopted(5))
            {
                ThisParty.speed = ThisParty.speed - 0.07f;
            }
        }
        if (ThisParty.isPlayerParty)
        {
            if (Raiders.PlayerOperation.hasCompassAccessory)
            {
                ThisParty.speed += GameData.compassSpeedBonus;
            }
        }
        if (ThisParty.isPlayerParty)
        {
            if (Raiders.PlayerOperation.CheckLawAdopted(10))
            {
                ThisParty.speed += 0.07f;
            }
        }
        if (ThisParty.isPlayerParty)
        {
            ThisParty.speed += Raiders.PlayerOperation.OrganizationPlayerCharacter.mobilizationLevel * 0.03f;
        }
        if (ThisParty.CheckAllPartyMounted())
        {
            ThisParty.speed += GameData.camelSpeed;
        }
        if (CurrentTile != null)
        {
            // Tile movementSpeed acts as a cost divisor, so values above 1 slow the party and
            // values below 1 speed it up.
            ThisParty.speed = ThisParty.speed / CurrentTile.movementSpeed;
        }
    }

    /// <summary>
    /// Land sail speed skips the captive, law and camel terms and adds landSailSpeed instead, still
    /// divided by the tile's movementSpeed.
    /// </summary>
    void CheckPartySpeedLandSail()
    {
        //party speed handling
        ThisParty.speed = GameData.basePlayerSpeed;

        if (ThisParty.isPlayerParty)
        {
            if (Raiders.PlayerOperation.hasCompassAccessory)
            {
                ThisParty.speed += GameData.compassSpeedBonus;
            }
        }
        if (ThisParty.isPlayerParty)
        {
            ThisParty.speed += Raiders.PlayerOperation.OrganizationPlayerCharacter.mobilizationLevel * 0.03f;
        }
        ThisParty.speed += GameData.landSailSpeed;
        if (CurrentTile != null)
        {
            ThisParty.speed = ThisParty.speed / CurrentTile.movementSpeed;
        }
    }


    /// <summary>
    /// The early return keeps this from overwriting the land sail sprite set by
    /// ChangeSpriteIfLandSail in the same frame.
    /// </summary>
    void ChangeSpriteIfMounted()
    {
        if (Raiders.PlayerOperation.landSailBuilt)
        {
            return;
        }
        if (ThisParty.CheckAllPartyMounted() == true)
        {
            // Party[1] is the mounted sprite and Party[0] the unmounted one.
            SpriteRenderer.sprite = GameSprites.instance.Party[1];
        }
        else
        {
            SpriteRenderer.sprite = GameSprites.instance.Party[0];
        }
    }

    void ChangeSpriteIfLandSail()
    {
        if (Raiders.PlayerOperation.landSailBuilt)
        {
            // Party[6] is the land sail sprite.
            SpriteRenderer.sprite = GameSprites.instance.Party[6];
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Halts a straight move by setting Target to the current position and hiding the marker and
    /// sound; while a path is being followed those are left alone so the path continues, but greedy
    /// chasing is always cancelled.
    /// </summary>
    public void StopMovement()
    {
        if (followPath == false)
        {
            Target = transform.position;
            Target.z = transform.position.z;
            MouseClickCircle.instance.MouseDestination[0].transform.position = transform.position;
            MouseClickCircle.instance.MouseDestination[0].gameObject.SetActive(false);
            MovementSounds.instance.StopMovement();
        }
        greedyPathfinding = false;
    }

    /// <summary>
    /// Sends the party to a tile chosen from a side box; ClickedTile must be set before the search
    /// because the search stops when it expands ClickedTile.
    /// </summary>
    public void SideBoxMove(Tile _target)
    {
        noMovementInterrupt = true;
        ClickedTile = _target;
        Target = _target.transform.position;
        followPath = true;
        // Unlike a map click, this searches regardless of usePathfinding and generatingPath, and
        // for any tile type.
        EffecientPathfinding(transform.position, ClickedTile.transform.position);
        curPathIndex = 1;
    }

    /// <summary>
    /// Only starts a greedy chase; nothing moves unless usePathfinding is on, since Update only
    /// checks greedyPathfinding there.
    /// </summary>
    public void SideBoxMove(Party _target)
    {
        targetParty = _target.gameObject;
        greedyPathfinding = true;
    }

    /// <summary>
    /// Shows the speech bubble with a charge line and two sounds, then hides it after 4 seconds; it
    /// does nothing while a blocking window is open, when there are no player parties, or while the
    /// bubble is already showing.
    /// </summary>
    public void Charge()
    {
        if (UIStatus.mapWindowOpen || UIStatus.operationWindowOpen || UIStatus.utilityWindowOpen)
        {
            return;
        }
        if (Lists.PlayerPartyList.Count == 0)
        {
            return;
        }
        if (PartySpeechBubble.gameObject.activeSelf)
        {
            return;
        }
        PartySpeechBubble.gameObject.SetActive(true);
        PartySpeechBubble.FormulateChargeBlurb();
        GameSounds.instance.PlayOther(14);
        GameSounds.instance.PlayOther(15);
        // Started by name, so the method name DelayToClose must stay unchanged.
        StartCoroutine("DelayToClose");

    }

    IEnumerator DelayToClose()
    {
        yield return new WaitForSeconds(4.0f);
        PartySpeechBubble.gameObject.SetActive(false);
    }

    /// <summary>
    /// Applies a loaded Target half a second later.
    /// </summary>
    IEnumerator UpdateTarget(Vector3 _target)
    {
        yield return new WaitForSeconds(0.5f);
        Target = _target;
    }

    /// <summary>
    /// Finds grid coordinates for the start and target positions, then expands the open tile with
    /// the lowest fCost, breaking ties by lower hCost, until it reaches ClickedTile or runs out of
    /// tiles. Costs and parent links are written onto the shared Tile objects, so each search
    /// overwrites the previous one's values.
    /// </summary>
    public void EffecientPathfinding(Vector3 _start, Vector3 _target)
    {
        path.Clear();
        open.Clear();
        closed.Clear();
        generatingPath = true;
        Vector2 startCoords = Vector2.zero;
        Vector2 targetCoords = Vector2.zero;

        for (int h = 0; h < WorldMapHex.gridHeight; h++)
        {
            for (int w = 0; w < WorldMapHex.gridWidth; w++)
            {
                // Exact position matches only; AI parties other than the player horde may also
                // match their own current position.
                if (WorldMapHex.instance.TileGrid[w, h].transform.position == _start || ThisParty.partyType != PartyType.playerHorde &&
                    transform.position == WorldMapHex.instance.TileGrid[w, h].transform.position)
                {
                    startCoords = new Vector2(w, h);
                }
                if (WorldMapHex.instance.TileGrid[w, h].transform.position == _target)
                {
                    targetCoords = new Vector2(w, h);
                }
            }
        }
        // A result of (0, 0) counts as not found, and the nearest tile by distance is used
        // instead.
        if (startCoords == Vector2.zero)
        {
            startCoords = FindNearestTile(_start);
        }
        if (targetCoords == Vector2.zero)
        {
            targetCoords = FindNearestTile(_target);
        }
        open.Add(startCoords);
        while (open.Count > 0)
        {
            Vector2 currentCoords = open[0];
            for (int i = 1; i < open.Count; i++)
            {
                // A linear scan of open picks the next tile, so each step costs time proportional
                // to the open list's size.
                if (WorldMapHex.instance.TileGrid[(int)open[i].x, (int)open[i].y].fCost < WorldMapHex.instance.TileGrid[(int)currentCoords.x, (int)currentCoords.y].fCost ||
                    WorldMapHex.instance.TileGrid[(int)open[i].x, (int)open[i].y].fCost == WorldMapHex.instance.TileGrid[(int)currentCoords.x, (int)currentCoords.y].fCost &&
                    WorldMapHex.instance.TileGrid[(int)open[i].x, (int)open[i].y].hCost < WorldMapHex.instance.TileGrid[(int)currentCoords.x, (int)currentCoords.y].hCost)
                {
                    currentCoords = open[i];
                }
            }
            open.Remove(currentCoords);
            closed.Add(currentCoords);
            // The search stops at ClickedTile rather than at targetCoords.
            if (WorldMapHex.instance.TileGrid[(int)currentCoords.x, (int)currentCoords.y] == ClickedTile)
            {
                break;
            }
            foreach (Vector2 i in CheckAdjacent(currentCoords.x, currentCoords.y))
            {
                if (closed.Contains(i))
                {
                    continue;
                }               
                // Each hop adds a flat 62 to the parent's gCost.
                int movementCostToWay = WorldMapHex.instance.TileGrid[(int)currentCoords.x, (int)currentCoords.y].gCost + 62;
                if (movementCostToWay < WorldMapHex.instance.TileGrid[(int)i.x, (int)i.y].gCost || !open.Contains(i))
                {
                    // Terrain adds 8 raised to the rounded movementSpeed: with a parent gCost of
                    // 0, a tile with movementSpeed 1 gets 8 + 62 = 70 and one with movementSpeed 2
                    // gets 64 + 62 = 126, so slow tiles are avoided strongly.
                    WorldMapHex.instance.TileGrid[(int)i.x, (int)i.y].gCost = Mathf.RoundToInt(Mathf.Pow(8, Mathf.RoundToInt(WorldMapHex.instance.TileGrid[(int)i.x, (int)i.y].movementSpeed)) + movementCostToWay);
                    // Heuristic is twice the rounded straight-line distance in grid coordinates,
                    // so from (2,3) to (5,7) the distance 5 gives hCost 10.
                    WorldMapHex.instance.TileGrid[(int)i.x, (int)i.y].hCost = Mathf.RoundToInt(Vector2.Distance(i, targetCoords)) * 2;
                    WorldMapHex.instance.TileGrid[(int)i.x, (int)i.y].parentCoords = currentCoords;
                    if (WorldMapHex.instance.TileGrid[(int)i.x, (int)i.y] == WorldMapHex.instance.TileGrid[(int)targetCoords.x, (int)targetCoords.y])
                    {
                        // The target tile's gCost is forced to 0 so it tends to be picked next
                        // once it is in the open list.
                        WorldMapHex.instance.TileGrid[(int)i.x, (int)i.y].gCost = 0;
                    }
                    if (!open.Contains(i))
                    {
                        open.Add(i);
                    }
                }
            }
        }
        CreatePath(startCoords, targetCoords);
        generatingPath = false;
    }

    /// <summary>
    /// Brute-force search over every grid tile for the one whose world position is closest; returns
    /// (0, 0) if nothing is closer than the initial large value.
    /// </summary>
    Vector2 FindNearestTile(Vector3 _position)
    {
        float nearestDistance = 9999999f;
        Vector2 nearestCoords = Vector2.zero;
        for (int h = 0; h < WorldMapHex.gridHeight; h++)
        {
            for (int w = 0; w < WorldMapHex.gridWidth; w++)
            {
                float distance = Vector3.Distance(WorldMapHex.instance.TileGrid[w, h].transform.position, _position);
                if (distance < nearestDistance)
                {
                    nearestCoords = new Vector2(w, h);
                    nearestDistance = distance;
                }
            }
        }
        return nearestCoords;
    }

    /// <summary>
    /// Lists the up to six neighbours of a cell on an offset hex grid. Even rows take their
    /// diagonal neighbours from columns x-1 and x, odd rows from x and x+1, so (3,2) gives
    /// (2,1),(3,1),(2,3),(3,3),(4,2),(2,2) and (3,1) gives (3,0),(4,0),(3,2),(4,2),(4,1),(2,1).
    /// </summary>
    List<Vector2> CheckAdjacent(float x, float y)
    {
        List<Vector2> adjacentTiles = new List<Vector2>();
        if (y % 2 == 0)
        {
            if (y - 1 >= 0)
            {
                if (x - 1 >= 0)
                {
                    adjacentTiles.Add(new Vector2(x - 1, y - 1));
                }
                adjacentTiles.Add(new Vector2(x, y - 1));
            }
            if (y + 1 < WorldMapHex.gridHeight)
            {
                if (x - 1 >= 0)
                {
                    adjacentTiles.Add(new Vector2(x - 1, y + 1));
                }
                adjacentTiles.Add(new Vector2(x, y + 1));
            }
        }
        else
        {

            if (y - 1 >= 0)
            {
                adjacentTiles.Add(new Vector2(x, y - 1));
                if (x + 1 < WorldMapHex.gridWidth)
                {
                    adjacentTiles.Add(new Vector2(x + 1, y - 1));
                }
            }
            if (y + 1 < WorldMapHex.gridHeight)
            {
                adjacentTiles.Add(new Vector2(x, y + 1));
                if (x + 1 < WorldMapHex.gridWidth)
                {
                    adjacentTiles.Add(new Vector2(x + 1, y + 1));
                }
            }
        }
        if (x + 1 < WorldMapHex.gridWidth)
        {
            adjacentTiles.Add(new Vector2(x + 1, y));
        }
        if (x - 1 >= 0)
        {
            adjacentTiles.Add(new Vector2(x - 1, y));
        }
        return adjacentTiles;
    }

    /// <summary>
    /// Follows parentCoords from the target back to the start, adds the start, then reverses so
    /// path runs start to target. With one or fewer closed entries path stays as cleared, and
    /// CheckMouseMovement then moves straight to Target.
    /// </summary>
    void CreatePath(Vector2 _start, Vector2 _target)
    {
        if (closed.Count > 1)
        {
            List<Vector3> outputPath = new List<Vector3>();
            Vector2 parents = _target;
            // Relies on the parent links written by the search just finished leading back to
            // _start.
            while(parents != _start)
            {
                Tile currentCoords = WorldMapHex.instance.TileGrid[(int)parents.x, (int)parents.y];
                outputPath.Add(currentCoords.gameObject.transform.position);
                parents = currentCoords.parentCoords;
            }
            outputPath.Add(WorldMapHex.instance.TileGrid[(int)parents.x, (int)parents.y].gameObject.transform.position);
            outputPath.Reverse();
            path = outputPath;
            // If the party is no further from the start tile than the first hop is long, following
            // begins at the start tile.
            if (Vector3.Distance(ThisParty.transform.position, path[0]) <= Vector3.Distance(path[0], path[1]))
            {
                curPathIndex = 0;
            }
        }
    }

    /// <summary>
    /// Chooses among the party's hex neighbours that are strictly closer to _destination than the
    /// party itself, and returns the one with the lowest movementSpeed; returns _destination when
    /// none is closer.
    /// </summary>
    Vector3 FindCheapestTileToTarget(Vector3 _destination)
    {
        Vector3 output = _destination;
        Tile cheapestTile = null;
        List<Tile> tilesCloser = new List<Tile>();
        int xPos = 0;
        int yPos = 0;

        for (int h = 0; h < WorldMapHex.gridHeight; h++)
        {
            for (int w = 0; w < WorldMapHex.gridWidth; w++)
            {
                // The party's cell is the last grid cell matching CurrentTile or the party's exact
                // position; with no match it stays (0, 0).
                if (WorldMapHex.instance.TileGrid[w, h] == CurrentTile || WorldMapHex.instance.TileGrid[w, h].transform.position == ThisParty.transform.position)
                {
                    xPos = w;
                    yPos = h;
                }
            }
        }
        float distance = Vector3.Distance(transform.position, _destination);
        // Same even/odd row neighbour pattern as CheckAdjacent, but each neighbour is tested for
        // distance as it is found.
        if (yPos % 2 == 0)
        {
            if (yPos - 1 >= 0)
            {
                if (xPos - 1 >= 0)
                {
                    Tile adjacentTile = WorldMapHex.instance.TileGrid[xPos - 1, yPos - 1];
                    if (Vector3.Distance(adjacentTile.transform.position, _destination) < distance)
                    {
                        tilesCloser.Add(adjacentTile);
                    }
                }
                Tile adjacentTile2 = WorldMapHex.instance.TileGrid[xPos, yPos - 1];
                if (Vector3.Distance(adjacentTile2.transform.position, _destination) < distance)
                {
                    tilesCloser.Add(adjacentTile2);
                }
            }
            if (yPos + 1 < WorldMapHex.gridHeight)
            {
                if (xPos - 1 >= 0)
                {
                    Tile adjacentTile = WorldMapHex.instance.TileGrid[xPos - 1, yPos + 1];
                    if (Vector3.Distance(adjacentTile.transform.position, _destination) < distance)
                    {
                        tilesCloser.Add(adjacentTile);
                    }
                }
                Tile adjacentTile2 = WorldMapHex.instance.TileGrid[xPos, yPos + 1];
                if (Vector3.Distance(adjacentTile2.transform.position, _destination) < distance)
                {
                    tilesCloser.Add(adjacentTile2);
                }
            }
        }
        else
        {
            if (yPos - 1 >= 0)
            {
                Tile adjacentTile2 = WorldMapHex.instance.TileGrid[xPos, yPos - 1];
                if (Vector3.Distance(adjacentTile2.transform.position, _destination) < distance)
                {
                    tilesCloser.Add(adjacentTile2);
                }

                if (xPos + 1 < WorldMapHex.gridWidth)
                {
                    Tile adjacentTile = WorldMapHex.instance.TileGrid[xPos + 1, yPos - 1];
                    if (Vector3.Distance(adjacentTile.transform.position, _destination) < distance)
                    {
                        tilesCloser.Add(adjacentTile);
                    }
                }
            }
            if (yPos + 1 < WorldMapHex.gridHeight)
            {
                Tile adjacentTile2 = WorldMapHex.instance.TileGrid[xPos, yPos + 1];
                if (Vector3.Distance(adjacentTile2.transform.position, _destination) < distance)
                {
                    tilesCloser.Add(adjacentTile2);
                }
                if (xPos + 1 < WorldMapHex.gridWidth)
                {
                    Tile adjacentTile = WorldMapHex.instance.TileGrid[xPos + 1, yPos + 1];
                    if (Vector3.Distance(adjacentTile.transform.position, _destination) < distance)
                    {
                        tilesCloser.Add(adjacentTile);
                    }
                }
            }
        }
        if (xPos + 1 < WorldMapHex.gridWidth)
        {
            Tile adjacentTile = WorldMapHex.instance.TileGrid[xPos + 1, yPos];
            if (Vector3.Distance(adjacentTile.transform.position, _destination) < distance)
            {
                tilesCloser.Add(adjacentTile);
            }
        }
        if (xPos - 1 >= 0)
        {
            Tile adjacentTile = WorldMapHex.instance.TileGrid[xPos - 1, yPos];
            if (Vector3.Distance(adjacentTile.transform.position, _destination) < distance)
            {
                tilesCloser.Add(adjacentTile);
            }
        }
        // On equal movementSpeed the first neighbour found is kept.
        foreach (Tile i in tilesCloser)
        {
            if (cheapestTile == null)
            {
                cheapestTile = i;
            }
            else if (i.movementSpeed < cheapestTile.movementSpeed)
            {
                cheapestTile = i;
            }
        }
        if (cheapestTile != null)
        {
            output = cheapestTile.transform.position;
        }
        return output;
    }

    /// <summary>
    /// Produces "selected|x|y|z|tileName", for example "True|4.5|-2|0|" when no tile was clicked;
    /// the trailing separator keeps five fields for Load.
    /// </summary>
    public string Save()
    {
        string output = partySelected.ToString() + "|" + Target.x + "|" + Target.y + "|" + Target.z;
        if(ClickedTile == null)
        {
            output += "|";
        }
        else
        {
            output += "|" + ClickedTile.gameObject.name;
        }
        return output;
    }

    public void Load(string _string)
    {
        string[] stringArray = _string.Split('|');
        // Only the exact string "True" reads back as selected.
        partySelected = stringArray[0] == "True";
        Vector3 target = new Vector3(float.Parse(stringArray[1]), float.Parse(stringArray[2]), float.Parse(stringArray[3]));
        // An empty fifth field means no clicked tile; otherwise the tile is found by GameObject
        // name, so tile names need to be unique to restore the right one.
        GameObject tmp = stringArray[4] == "" ? null : GameObject.Find(stringArray[4]);
        if (tmp != null)
        {
            ClickedTile = tmp.GetComponent<Tile>();
            // Components are fetched again here so the calls below work even if Start has not run
            // yet.
            RigidBody = GetComponent<Rigidbody2D>();
            ThisParty = GetComponent<Party>();
            MovementAudioSource = MovementSounds.instance.GetComponent<AudioSource>();
            DrawMouseClickIcon();
            RotateParty();
        }
        CameraScroll.instance.lockedOnUnitOnStart = false;
        // Clears the global movement freeze after loading.
        Raiders.MiscGameData.noMovement = false;
        // Target is applied through the delayed coroutine rather than set directly.
        StartCoroutine(UpdateTarget(target));
    }
}
