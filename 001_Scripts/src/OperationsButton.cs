/*
 * Holds the image of one operations button for other scripts to use.
 */
using UnityEngine;
using UnityEngine.UI;

public class OperationsButton : MonoBehaviour
{
	public Image ButtonImage;
}
