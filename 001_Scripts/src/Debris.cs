/*
 * Counts down a debris object's lifetime: each CountdownToClear call takes one, and at zero it
 * flags itself, leaves Lists.DebrisList and destroys its GameObject.
 */
using UnityEngine;

public class Debris : MonoBehaviour
{
    [HideInInspector]
    public bool isDestroyed;
    [HideInInspector]
    public int debrisCountdown = GameData.debrisCountdown;

    [HideInInspector]
    public string partyName;

    [HideInInspector]
    public int spriteNum;


    public void CountdownToClear()
    {
        debrisCountdown--;

        if (debrisCountdown <= 0)
        {
            isDestroyed = true;

            Lists.DebrisList.RemoveAll(item => item.isDestroyed == true);
            Destroy(this.gameObject);
        }
    }
}
