/*
 * Shows the panel if its own active flag is off, and hides it otherwise. It reads activeSelf, so
 * parent visibility is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperationsMenu : MonoBehaviour
{
	public GameObject Panel;

	public Button ToggleButton;

	public void TogglePanel()
	{
		if (Panel.activeSelf)
		{
			Panel.gameObject.SetActive(value: false);
		}
		else
		{
			Panel.gameObject.SetActive(value: true);
		}
	}
}
