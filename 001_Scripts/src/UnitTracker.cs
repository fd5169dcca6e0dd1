/*
 * Keeps the map's side list in prefab boxes. Populate rebuilds the party panel from discovered,
 * undestroyed locations, parties in view and tiles still holding a schematic.
 * PopulateUnitsExternally rebuilds the unit panel. Update compares Listing's text fingerprint with
 * the one stored at the last Populate and rebuilds only on a difference, so both must apply the
 * same filters.
 */
using UnityEngine;

// The side list of the map: the discovered locations, the parties in view and the event tiles (a click sends
// the player's party there, PartyMovement.SideBoxMove), each with its distance in hexes and compass direction
// from the player's party; and the player's units (a click opens the roster).
public class UnitTracker : MonoBehaviour
{
    public static UnitTracker instance;

    [Header("Panels")]
    public GameObject TrackerPanel;
    public Transform PartyContent;
    public Transform UnitContent;

    static readonly string[] compass = { "E", "NE", "N", "NW", "W", "SW", "S", "SE" };
    /// <summary>
    /// Starts empty; while nothing is listable, Listing also returns an empty string and Update
    /// rebuilds nothing.
    /// </summary>
    string listed = ""; // what the list shows, refreshed when that changes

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

    // The list follows the party on the map: distances change as it moves, parties come into view and leave it.
    void Update()
    {
        // The party count is checked first because Listing reads PlayerPartyList[0] and would
        // throw on an empty list.
        if (TrackerPanel.activeInHierarchy && Lists.PlayerPartyList.Count != 0 && Listing() != listed)
        {
            Populate();
        }
    }

    public void Populate()
    {
        // The old boxes go even when there is no party, but listed then keeps its previous
        // fingerprint.
        Clear(PartyContent);
        if (Lists.PlayerPartyList.Count == 0)
        {
            return;
        }
        // Stored before the boxes are built, so the next Update rebuilds only if an entry,
        // distance or direction changes.
        listed = Listing();
        PartyMovement playerMovement = Lists.PlayerPartyList[0].GetComponent<PartyMovement>();
        Vector3 from = playerMovement.transform.position;

        foreach (Location location in Lists.MainLocationList)
        {
            if (!location.locationDiscovered || location.isDestroyed)
            {
                continue;
            }
            location.distanceFromParty = Distance(from, location.LocationVector);
            location.directionFromParty = Direction(from, location.LocationVector);
            RightBarBox box = NewBox(location.locationName, location.distanceFromParty, location.directionFromParty);
            box.CapturedIcon.gameObject.SetActive(location.isCaptured);
            Tile tile = location.GetComponent<Tile>();
            // tile is a local of this iteration, so each button sends the party to its own
            // location's tile.
            box.ClickButton.onClick.AddListener(() => playerMovement.SideBoxMove(tile));
        }

        foreach (Party party in Lists.MainPartyList)
        {
            if (!party.partyInViewRadius || party.isDestroyed)
            {
                continue;
            }
            party.distanceFromParty = Distance(from, party.transform.position);
            party.directionFromParty = Direction(from, party.transform.position);
            RightBarBox box = NewBox(party.partyName, party.distanceFromParty, party.directionFromParty);
            box.CaptivePortraitActivator(party);
            box.ClickButton.onClick.AddListener(() => playerMovement.SideBoxMove(party));
        }

        foreach (Tile tile in Lists.SpecialTileSideBar)
        {
            if (!HoldsSchematic(tile))
            {
                continue;
            }
            Vector3 position = tile.transform.position;
            // Schematic tiles have no name of their own; every one is labelled GameText.schematic.
            RightBarBox box = NewBox(GameText.schematic, Distance(from, position), Direction(from, position));
            box.ClickButton.onClick.AddListener(() => playerMovement.SideBoxMove(tile));
        }
    }

    public void PopulateUnitsExternally()
    {
        Clear(UnitContent);
        foreach (Unit unit in Lists.PlayerUnits)
        {
            RightBarBoxUnit box = (Instantiate(Resources.Load("UI-RightBarBoxUnit"), UnitContent) as GameObject).GetComponent<RightBarBoxUnit>();
            box.UnitAttached = unit;
            box.TextLabel.text = unit.unitName;
            box.UpdateStatus();
            // Every unit box opens the same raiders view, whichever unit was clicked.
            box.ClickButton.onClick.AddListener(() =>
            {
                GameSounds.instance.PlaySubButton();
                OperationWindow.instance.Open();
                OperationWindow.instance.ShowRaiders();
            });
        }
    }

    // The list shows on the map, not over a window.
    public void ToggleView()
    {
        // The panel hides while any of the three windows is open, yet both lists are still
        // rebuilt.
        TrackerPanel.SetActive(!UIStatus.mapWindowOpen && !UIStatus.operationWindowOpen && !UIStatus.utilityWindowOpen);
        Populate();
        PopulateUnitsExternally();
    }

    // A scout (specialist) reveals every location of the wasteland.
    public void UncoverAllLocations()
    {
        foreach (Location location in Lists.MainLocationList)
        {
            location.locationDiscovered = true;
        }
        // Rebuilds at once, even when the panel is hidden and Update would not check.
        Populate();
    }

    // Each entry of the list, as its box shows it
    string Listing()
    {
        Vector3 from = Lists.PlayerPartyList[0].transform.position;
        System.Text.StringBuilder listing = new System.Text.StringBuilder();
        foreach (Location location in Lists.MainLocationList)
        {
            if (location.locationDiscovered && !location.isDestroyed)
            {
                // Each location adds name, distance, direction and captured flag, then '|'. Having
                // the flag here means a capture alone refreshes the icon.
                listing.Append(location.locationName).Append(Distance(from, location.LocationVector)).Append(Direction(from, location.LocationVector)).Append(location.isCaptured).Append('|');
            }
        }
        foreach (Party party in Lists.MainPartyList)
        {
            if (party.partyInViewRadius && !party.isDestroyed)
            {
                listing.Append(party.partyName).Append(Distance(from, party.transform.position)).Append(Direction(from, party.transform.position)).Append('|');
            }
        }
        foreach (Tile tile in Lists.SpecialTileSideBar)
        {
            if (HoldsSchematic(tile))
            {
                // Schematic tiles add only distance and direction; once a tile's schematics are
                // taken, HoldsSchematic drops it and the fingerprint changes.
                listing.Append(Distance(from, tile.transform.position)).Append(Direction(from, tile.transform.position)).Append('|');
            }
        }
        return listing.ToString();
    }

    // An event tile is listed for its schematic, until the party takes it
    static bool HoldsSchematic(Tile _tile)
    {
        return _tile.SchematicsAttached.Count != 0 || _tile.ArtillerySchematicsAttached.Count != 0;
    }

    RightBarBox NewBox(string _name, float _distance, string _direction)
    {
        RightBarBox box = (Instantiate(Resources.Load("UI-RightBarBox"), PartyContent) as GameObject).GetComponent<RightBarBox>();
        box.TextLabel.text = _name;
        // Distance is already rounded, so it prints as a whole number, for example "3 NE".
        box.BottomLabel.text = _distance + " " + _direction;
        return box;
    }

    float Distance(Vector3 _from, Vector3 _to)
    {
        // Straight-line distance is measured in hex widths: 250 units with hexWidth 100 is 2.5,
        // which Mathf.Round takes to the even 2.
        return Mathf.Round(Vector3.Distance(_from, _to) / WorldMapHex.instance.hexWidth);
    }

    string Direction(Vector3 _from, Vector3 _to)
    {
        // Atan2 gives -180 to 180 degrees, with 0 along +x (E) and 90 along +y (N).
        float angle = (float)System.Math.Atan2(_to.y - _from.y, _to.x - _from.x) * 180f / (float)System.Math.PI;
        // Each point covers 45 degrees around its centre, and adding 8 before % 8 keeps negative
        // indices in range. For example, -100 degrees rounds to -2, plus 8 is 6, giving "S"; both
        // 180 and -180 give "W".
        return compass[(Mathf.RoundToInt(angle / 45f) + 8) % 8];
    }

    void Clear(Transform _content)
    {
        // Destroy takes effect at the end of the frame, so the children stay in place while this
        // loop runs and none are skipped.
        foreach (Transform child in _content)
        {
            Destroy(child.gameObject);
        }
    }
}
