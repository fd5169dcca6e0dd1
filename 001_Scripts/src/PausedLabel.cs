/*
 * Holds a reference to the text label used to show the paused state.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausedLabel : MonoBehaviour
{
	public Text Label;
}
