using UnityEngine;

// The day/night cycle of the map: a dark overlay over the map that follows the hour of the day (cycle).
public class Cycle2DDN : MonoBehaviour
{
    public SpriteRenderer NightOverlay;
    public int cycle;

    void Update()
    {
        if (GameTime.instance == null)
        {
            return;
        }
        cycle = GameTime.instance.hour;
        int hoursFromNoon = Mathf.Abs(cycle - 12);
        float darkness = Mathf.Clamp((hoursFromNoon - 5) / 5f, 0f, 1f) * 0.6f;
        NightOverlay.color = new Color(0f, 0f, 0f, darkness);
    }
}
