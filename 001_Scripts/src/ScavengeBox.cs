using UnityEngine;

// The box offering to scavenge the tile the player's party stands on.
public class ScavengeBox : MonoBehaviour
{
    public Tile CurrentTile;
}
