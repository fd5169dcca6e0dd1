/*
 * Shows a fade overlay and plays its FadeScreenAnimation clip on FadingOut; TimeToclose starts a
 * coroutine that hides the overlay again after 1.5 seconds of scaled game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeScreenSet : MonoBehaviour
{
    public GameObject FadeScreen;

    public void FadingOut()
    {
        FadeScreen.gameObject.SetActive(true);
        FadeScreen.GetComponent<Animation>().Play("FadeScreenAnimation");
    }

    public void TimeToclose()
    {
        StartCoroutine(WaitToEnd());
    }

    public IEnumerator WaitToEnd()
    {
        yield return new WaitForSeconds(1.5f);
        CloseFade();
    }

    void CloseFade()
    {
        FadeScreen.gameObject.SetActive(false);
    }

}
