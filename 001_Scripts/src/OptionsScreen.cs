using System;
using UnityEngine;

// The options screen of the menu.
public class OptionsScreen : MonoBehaviour
{
    const string Pending = "The start: host/, the main menu, a new game, save, load, options, quit and game over";

    public void Open()
    {
        throw new NotImplementedException(Pending);
    }

    public void SetAudioSliders()
    {
        throw new NotImplementedException(Pending);
    }
}
