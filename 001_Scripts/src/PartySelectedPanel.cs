/*
 * Gives other scripts the party name label through a static Instance set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartySelectedPanel : MonoBehaviour
{
	public static PartySelectedPanel Instance;

	public Text partyNameLabel;

	private void Awake()
	{
		Instance = this;
	}
}
