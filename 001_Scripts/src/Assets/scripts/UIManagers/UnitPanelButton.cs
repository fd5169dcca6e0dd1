/*
 * Unity component whose only content is a public Image reference for other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitPanelButton : MonoBehaviour
{
    public Image ButtonImage;
}
