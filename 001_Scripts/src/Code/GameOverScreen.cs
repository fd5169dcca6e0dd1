using System;
using UnityEngine;

// The end of the game and its score.
public class GameOverScreen : MonoBehaviour
{
    const string Pending = "The start: host/, the main menu, a new game, save, load, options, quit and game over";

    public static GameOverScreen instance;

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

    public void Open(int _ending)
    {
        throw new NotImplementedException(Pending);
    }
}
