/*
 * Creates the parties, traps, debris markers and units of the map and records each one in its
 * Lists collection. NewMapObject places a sprite object under the given parent, or under the map
 * area when none is given. NewPartyObject adds a Rigidbody2D and a trigger circle to that object.
 * NewNPCParty then adds the party class, a Pathing and a hidden speech bubble, and adds the party
 * to Lists.MainPartyList. Steps that pick a party's duty, target or hostility are skipped while
 * GameData.isLoading is set. The unit methods only build Unit objects and append them to the list
 * they are given.
 */
using System.Collections.Generic;
using UnityEngine;
using FoW;

// Spawns parties, units, traps and debris on the map. A party is a GameObject under the map (MapGridHex)
// with its sprite, a body and a trigger circle (its meetings), its Party class, then PartyMovement (the
// player's) or Pathing (the others) with a speech bubble; the player's party also clears the fog.
public class GenerateAsset : MonoBehaviour
{
    public static GenerateAsset instance;

    [Header("Sprites")]
    public Sprite CaravanSprite;
    public Sprite RefugeeSprite;
    public Sprite MercenarySprite;
    public Sprite[] TrapSprites = new Sprite[3]; // napalm, mustard gas, tactical nuke (PartyOtherScreen.DropTrap)
    public Sprite[] DebrisSprites = new Sprite[7]; // by the destroyed party's partyType

    [Header("Sizes")]
    public float partyRadius = 10f;
    public float trapRadius = 10f;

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

    // The player's party; its Awake makes the leader and the starting raiders (the first party of a new game).
    public void GenerateRaiderParty(Vector3 _position, Transform _parent = null)
    {
        GameObject partyObject = NewPartyObject("PlayerParty", _position, _parent, GameSprites.instance.Party[0]);
        // The fog unit is added before PlayerParty, and its circle is sized only after PlayerParty
        // is on the object.
        FogOfWarUnit fogUnit = partyObject.AddComponent<FogOfWarUnit>();
        PlayerParty party = partyObject.AddComponent<PlayerParty>();
        fogUnit.UpdateCircleRadius();

        PartyMovement movement = partyObject.AddComponent<PartyMovement>();
        movement.SpriteRenderer = partyObject.GetComponent<SpriteRenderer>();
        movement.PartySpeechBubble = NewSpeechBubble(partyObject);
        movement.usePathfinding = true;

        // The player's party goes only into PlayerPartyList, not MainPartyList, because it is not
        // built through NewNPCParty.
        Lists.PlayerPartyList.Add(party);
        // The flag is set only for a new game, so a load does not mark the first party as freshly
        // generated.
        if (!GameData.isLoading)
        {
            Raiders.MiscGameData.initialPlayerPartyGenerated = true;
        }
    }

    public void GenerateEnemyRaiderParty(Vector3 _position, RaiderHideout _hideout)
    {
        RaiderParty party = NewNPCParty<RaiderParty>(_position, GameSprites.instance.Party[2]);
        party.partyName = _hideout.locationName;
        // Enemy raiders set HomeTarget directly, while the other NPC parties call SetHome.
        party.ThisPartyPathing.HomeTarget = _hideout;
        party.gameObject.name = "EnemyRaiderParty-" + _hideout.name + "-" + party.partyName;
        Lists.EnemyRaiderPartyList.Add(party);
    }

    // A caravan leaves its settlement for an industry, to carry its produce back.
    public void GenerateCaravan(Settlement _settlement, int _type, Transform _parent)
    {
        Caravan caravan = NewNPCParty<Caravan>(_settlement.LocationVector, CaravanSprite, _parent);
        caravan.generateCaravanType = _type;
        caravan.ThisPartyPathing.SetHome(_settlement);
        Lists.CaravanList.Add(caravan);
        // During a load the duty and target are left unset here. The name below is built after
        // AssignCaravanDuty, so on a new game it carries the assigned produceType.
        if (!GameData.isLoading)
        {
            caravan.AssignCaravanDuty();
            caravan.ThisPartyPathing.SelectLocationTargetCaravan();
        }
        caravan.gameObject.name = "Caravan-" + _settlement.name + "-" + caravan.partyName + "-" + caravan.produceType;
    }

    // Refugees leave a razed settlement for another one.
    public void GenerateRefugees(Location _location)
    {
        RefugeeParty party = NewNPCParty<RefugeeParty>(_location.LocationVector, RefugeeSprite);
        party.ThisPartyPathing.SetHome(_location);
        party.gameObject.name = "Refugees-" + _location.name + "-" + party.partyName;
        Lists.RefugeeList.Add(party);
        // Loading skips filling the party with refugees and choosing where they head.
        if (!GameData.isLoading)
        {
            party.LoadRefugees(_location);
            party.ThisPartyPathing.SelectLocationTargetRefugees();
        }
    }

    public void GenerateMercenaryParty(Location _location)
    {
        MercenaryParty party = NewNPCParty<MercenaryParty>(_location.LocationVector, MercenarySprite);
        party.ThisPartyPathing.SetHome(_location);
        party.gameObject.name = "MercenaryParty-" + _location.name + "-" + party.partyName;
        Lists.MercenaryPartyList.Add(party);
    }

    public void GenerateRegulatorParty(Location _location)
    {
        RegulatorParty party = NewNPCParty<RegulatorParty>(_location.LocationVector, GameSprites.instance.Party[4]);
        party.ThisPartyPathing.SetHome(_location);
        party.gameObject.name = "RegulatorParty-" + _location.name + "-" + party.partyName;
        Lists.RegulatorPartyList.Add(party);
        // A loaded regulator party keeps whatever hostility the load gives it instead of
        // SetHostileType.
        if (!GameData.isLoading)
        {
            party.SetHostileType();
        }
    }

    // The expedition rides in from the south edge of the map.
    public void GenerateExpeditionaryParty()
    {
        // The party is created at the world origin before SetHomeTile is called.
        ExpeditionaryParty party = NewNPCParty<ExpeditionaryParty>(Vector3.zero, GameSprites.instance.Party[8]);
        party.ThisPartyPathing.SetHomeTile();
        party.gameObject.name = "ExpeditionaryParty-" + party.partyName;
        Lists.ExpeditionaryPartyList.Add(party);
        if (!GameData.isLoading)
        {
            party.SetHostileType();
        }
    }

    public void GenerateTrap(Vector3 _position, int _trapType)
    {
        Trap trap = NewMapObject("Trap", _position, TrapSprites[_trapType]).AddComponent<Trap>();
        CircleCollider2D area = trap.gameObject.AddComponent<CircleCollider2D>();
        area.radius = trapRadius;
        area.isTrigger = true;
        trap.trapType = _trapType;
        // Type 0 is napalm, 1 is mustard gas, and any other value is a tactical nuke. The type
        // also indexes the three-sprite TrapSprites array, so it must be 0 to 2.
        trap.trapName = _trapType == 0 ? GameText.napalm : _trapType == 1 ? GameText.mustardGas : GameText.tacticalNuke;
        Lists.TrapList.Add(trap);
    }

    public void LoadTrap(Vector3 _position, string _trapName, int _trapType, int _trapCountdown, bool _trapDestroyed, bool _trapDetonated)
    {
        // GenerateTrap appends to TrapList, so the trap just made is the last element. The saved
        // name then replaces the one chosen from the type.
        GenerateTrap(_position, _trapType);
        Trap trap = Lists.TrapList[Lists.TrapList.Count - 1];
        trap.trapName = _trapName;
        trap.trapCountdown = _trapCountdown;
        trap.trapDestroyed = _trapDestroyed;
        trap.trapDetonated = _trapDetonated;
        // A detonated trap is shown with the destruction sprite of its type, scaled 160 times on
        // each axis.
        if (_trapDetonated)
        {
            trap.GetComponent<SpriteRenderer>().sprite = TileSpritesHexArray.instance.DestructionSprites[_trapType];
            trap.transform.localScale = new Vector3(160, 160, 160);
        }
    }

    // What is left of a destroyed party, cleared after GameData.debrisCountdown hours.
    public void GeneratePartyDebris(Party _party)
    {
        // The party's partyType picks the sprite from DebrisSprites, so it must fall within that
        // seven-sprite array.
        LoadPartyDebris(_party.transform.position, _party.partyType, _party.partyName, GameData.debrisCountdown);
    }

    public void LoadPartyDebris(Vector3 _position, int _sprite, string _partyName, int _countdown)
    {
        Debris debris = NewMapObject("Debris", _position, DebrisSprites[_sprite]).AddComponent<Debris>();
        debris.spriteNum = _sprite;
        debris.partyName = _partyName;
        debris.debrisCountdown = _countdown;
        Lists.DebrisList.Add(debris);
    }

    // The unit kinds by the numbers the callers pass (Party.GenerateUnits, Location.GenerateUnits, unitQuality):
    // 0 militia, 1 guards, 2 mercenaries, 3 regulators, 4 raiders, 5 tribal savages, 6 villagers (uprisings,
    // refugees), 7 slavers, 8 soldiers, 10 the player's raiders.
    public void GenerateMilitaryUnit(int _type, List<Unit> _units, bool _playerOwned)
    {
        Unit unit;
        // Type 0 and any number not listed, such as 9, fall through to a plain militia. Type 4
        // always makes a raider with false flags, while type 10 passes _playerOwned into the
        // Raider constructor.
        switch (_type)
        {
            case 1:
                unit = new Guard();
                break;
            case 2:
                unit = new Mercenary();
                break;
            case 3:
                unit = new Regulator();
                break;
            case 4:
                unit = new Raider(false, false);
                break;
            case 5:
                unit = new Savage(false);
                break;
            case 6:
                unit = new Militia();
                // Villagers are militia units with isVillager set.
                unit.isVillager = true;
                break;
            case 7:
                unit = new Slaver();
                break;
            case 8:
                unit = new Soldier();
                break;
            case 10:
                unit = new Raider(_playerOwned, false);
                break;
            default:
                unit = new Militia();
                break;
        }

        _units.Add(unit);
        // Only player-owned units get a location and the in-party flag and go into PlayerUnits.
        // Other units exist only in the caller's list.
        if (_playerOwned)
        {
            unit.location = GameText.party;
            unit.isInParty = true;
            Lists.PlayerUnits.Add(unit);
        }
    }

    // The leaders by Party.GenerateLeaderUnit: 0 the player, 1 raiders, 2 mercenaries, 3 regulators, 4 the expedition.
    public void GenerateLeaderUnit(int _type, List<Unit> _units)
    {
        Leader leader = new Leader();
        // Types 1 and 2, and any number not listed, use InitializeLeader.
        switch (_type)
        {
            case 0:
                leader.InitializeLeaderHuman();
                break;
            case 3:
                leader.InitializeLeaderRegulator();
                break;
            case 4:
                leader.InitializeLeaderSoldier();
                break;
            default:
                leader.InitializeLeader();
                break;
        }
        _units.Add(leader);
    }

    GameObject NewMapObject(string _name, Vector3 _position, Sprite _sprite, Transform _parent = null)
    {
        GameObject mapObject = new GameObject(_name);
        // With no parent given, the object goes under WorldMapHex.instance.MapArea, so the map
        // singleton must already exist.
        mapObject.transform.SetParent(_parent != null ? _parent : WorldMapHex.instance.MapArea.transform, false);
        // Position is set after parenting and in world space, so the object lands at _position
        // whatever the parent's transform is.
        mapObject.transform.position = _position;
        mapObject.AddComponent<SpriteRenderer>().sprite = _sprite;
        return mapObject;
    }

    GameObject NewPartyObject(string _name, Vector3 _position, Transform _parent, Sprite _sprite)
    {
        GameObject partyObject = NewMapObject(_name, _position, _sprite, _parent);
        partyObject.AddComponent<Rigidbody2D>();
        CircleCollider2D area = partyObject.AddComponent<CircleCollider2D>();
        // The trigger circle's radius is partyRadius, in the map's world units.
        area.radius = partyRadius;
        area.isTrigger = true;
        return partyObject;
    }

    T NewNPCParty<T>(Vector3 _position, Sprite _sprite, Transform _parent = null) where T : NPCParty
    {
        // The GameObject is first named after the party type, for example Caravan. Most callers
        // rename it afterwards.
        GameObject partyObject = NewPartyObject(typeof(T).Name, _position, _parent, _sprite);
        T party = partyObject.AddComponent<T>();
        party.ThisPartyPathing = partyObject.AddComponent<Pathing>();
        party.ThisPartyPathing.PartySpeechBubble = NewSpeechBubble(partyObject);
        Lists.MainPartyList.Add(party);
        return party;
    }

    SpeechBubble NewSpeechBubble(GameObject _party)
    {
        // The speech-bubble prefab is loaded from Resources and instantiated as a child of the
        // party. It starts inactive, and the returned component is what PartyMovement or Pathing
        // keep.
        GameObject bubble = Instantiate(Resources.Load("UI-SpeechBubble"), _party.transform) as GameObject;
        bubble.SetActive(false);
        return bubble.GetComponent<SpeechBubble>();
    }
}
