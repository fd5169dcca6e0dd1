using System;
using UnityEngine;

// The save screen of the menu: one box per save slot in its grid.
public class SaveScreen : MonoBehaviour
{
    const string Pending = "The start: host/, the main menu, a new game, save, load, options, quit and game over";

    public Transform grid;

    public void Open()
    {
        throw new NotImplementedException(Pending);
    }
}
