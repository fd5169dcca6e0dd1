using UnityEngine;
using UnityEngine.UI;

// Manages all functions to toggle button on and off
public class ToggleButtons : MonoBehaviour
{
    // Hide a button
	public static void HideButton (Button _button)
	{
        // The button stays visible; only clicks are blocked.
        _button.interactable = false;
	}

    // Show a button
	public static void ShowButton (Button _button)
	{
        _button.interactable = true;
	}
}
