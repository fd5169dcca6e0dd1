using System.Collections;
using UnityEngine;

// Counts down the razing of locations: the location burns for razeSeconds, then it is destroyed
// (Location.DestroyLocation; an enemy hideout, locationType 10, by RaiderHideout.DestroyRaiderBase).
public class RazingTimer : MonoBehaviour
{
    public static RazingTimer instance;

    public float razeSeconds = 3f;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void RazeLocation(Location _location, int _locationType)
    {
        StartCoroutine(Raze(_location, _locationType));
    }

    IEnumerator Raze(Location _location, int _locationType)
    {
        yield return new WaitForSeconds(razeSeconds);

        if (_locationType == 10)
        {
            ((RaiderHideout)_location).DestroyRaiderBase();
        }
        else
        {
            _location.DestroyLocation();
        }
    }

    public void GameReset()
    {
        StopAllCoroutines();
    }
}
