using UnityEngine;
using UnityEngine.UI;

// The load screen of the menu: one box per save slot in its grid.
public class LoadScreen : MonoBehaviour
{
    public Text Label;
    public Transform grid;

    public void Open()
    {
        GameSounds.instance.PlaySubButton();
        Label.text = GameText.load;
    }
}
