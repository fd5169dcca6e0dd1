using UnityEngine;
using UnityEngine.UI;

// The save screen of the menu: a new save and one box per save slot in its grid.
public class SaveScreen : MonoBehaviour
{
    public Text Label;
    public Transform grid;

    public void Open()
    {
        GameSounds.instance.PlaySubButton();
        Label.text = GameText.save;
    }
}
