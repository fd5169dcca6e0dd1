/*
 * Keeps one scene-wide instance that holds a prefab reference, and any later copy destroys its own
 * object in Awake.
 */
using UnityEngine;

// Prefabs that scripts instantiate.
public class PrefabAccess : MonoBehaviour
{
    public static PrefabAccess instance;

    public GameObject RosterBoxRaiderScreen;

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
}
