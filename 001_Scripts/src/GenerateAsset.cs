using System;
using System.Collections.Generic;
using UnityEngine;

// Spawns parties, units, traps and debris on the map.
public class GenerateAsset : MonoBehaviour
{
    const string Pending = "World map, time and the world's life: WorldMapHex, Tile, GenerateAsset, GameTime and the hourly and daily tick";

    public static GenerateAsset instance;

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

    public void GenerateRaiderParty(Vector3 _position, Transform _parent = null)
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateEnemyRaiderParty(Vector3 _position, RaiderHideout _hideout)
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateCaravan(Settlement _settlement, int _type, Transform _parent)
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateRefugees(Location _location)
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateMercenaryParty(Location _location)
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateRegulatorParty(Location _location)
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateExpeditionaryParty()
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateTrap(Vector3 _position, int _trapType)
    {
        throw new NotImplementedException(Pending);
    }

    public void LoadTrap(Vector3 _position, string _trapName, int _trapType, int _trapCountdown, bool _trapDestroyed, bool _trapDetonated)
    {
        throw new NotImplementedException(Pending);
    }

    public void GeneratePartyDebris(Party _party)
    {
        throw new NotImplementedException(Pending);
    }

    public void LoadPartyDebris(Vector3 _position, int _sprite, string _partyName, int _countdown)
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateMilitaryUnit(int _type, List<Unit> _units, bool _playerOwned)
    {
        throw new NotImplementedException(Pending);
    }

    public void GenerateLeaderUnit(int _type, List<Unit> _units)
    {
        throw new NotImplementedException(Pending);
    }
}
