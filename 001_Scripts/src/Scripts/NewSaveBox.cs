/*
 * Shows or hides a rollover panel for a save box: Rollover activates it and Rollout deactivates
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewSaveBox : MonoBehaviour
{
    public GameObject RollOverPanel;
    public Button SaveButton;

    public void Rollover()
    {
        RollOverPanel.gameObject.SetActive(true);
    }
    public void Rollout()
    {
        RollOverPanel.gameObject.SetActive(false);
    }
}
