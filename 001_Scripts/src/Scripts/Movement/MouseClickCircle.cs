using UnityEngine;

// The circle drawn where the player clicked the party's destination.
public class MouseClickCircle : MonoBehaviour
{
    public static MouseClickCircle instance;

    public GameObject[] MouseDestination = new GameObject[1];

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
