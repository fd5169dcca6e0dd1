using System;
using UnityEngine;

// Fights between parties that the player does not take part in.
public class SimulatedCombat : MonoBehaviour
{
    const string Pending = "World map, time and the world's life: WorldMapHex, Tile, GenerateAsset, GameTime and the hourly and daily tick";

    public static SimulatedCombat instance;

    public bool attackersWon;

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

    public void SetUpSimulatedCombat(NPCParty _attackers, Party _defenders)
    {
        throw new NotImplementedException(Pending);
    }
}
