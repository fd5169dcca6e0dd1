using UnityEngine;

// Holds the button sprites (filled in the scene).
public class ButtonSprites : MonoBehaviour
{
    // Static Instance For ButtonSprites
    public static ButtonSprites instance;

    public Sprite[] SpeedButtons = new Sprite[4]; // by game speed setting 1-3 (0 is paused)

    // Singleton initialization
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
