using System;
using UnityEngine;

// The tutorial boxes.
public class Tutorial : MonoBehaviour
{
    const string Pending = "The start: host/, the main menu, a new game, save, load, options, quit and game over";

    public static Tutorial instance;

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

    public void OpenTutorial(int _tutorial)
    {
        throw new NotImplementedException(Pending);
    }
}
