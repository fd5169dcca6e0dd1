/*
 * Groups a name label, a leader portrait and a dead-state image for one panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PortraitPanel : MonoBehaviour
{
	public Text NameLabel;

	public Portrait LeaderPortrait;

	public Image DeadImage;
}
