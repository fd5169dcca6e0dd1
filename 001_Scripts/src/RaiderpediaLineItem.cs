/*
 * One entry in the encyclopedia list: a click shows entry _input in the shared panel and plays the
 * select sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaiderpediaLineItem : MonoBehaviour
{
	public Text RaiderpediaLineText;
	public Button RaiderpediaLineButton;

	public void RaiderpediaLineClick(int _input)
	{
		Raiderpedia.instance.PopulateTextPanel(_input);
		GameSounds.instance.PlaySelect();
	}
}
