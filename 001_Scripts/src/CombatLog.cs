/*
 * Clears the log grid, then, only while the combat log panel is active, creates one news item per
 * stored message, keeping just the first 90 in list order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class CombatLog : MonoBehaviour {
	[HideInInspector]
	public List<string> CombatLogMessages = new List<string>();

	public GridLayoutGroup CombatLogGrid;

	public void BuildCombatLog() {
		for (int i = 0; i < CombatLogGrid.transform.childCount; i++) {
			// Destroy is deferred until the end of the frame, so childCount and the child indices
			// stay fixed during this loop.
			Destroy(CombatLogGrid.transform.GetChild(i).gameObject);
		}

		if (!CombatUI.instance.CombatLog.gameObject.activeSelf) {
			return;
		}

		int take = 90;
		foreach (var message in CombatLogMessages.Take(take)) {
			GameObject combatLogItem = Instantiate(Resources.Load("UI-NewsItem")) as GameObject;
			combatLogItem.transform.SetParent(CombatLogGrid.transform, false);
			combatLogItem.transform.localPosition = Vector3.zero;
			combatLogItem.GetComponent<NewsItem>().newsText.text = message;
		}
	}
}
