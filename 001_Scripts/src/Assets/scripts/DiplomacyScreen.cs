/*
 * Unity component exposing a public Open method whose body is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DiplomacyScreen : MonoBehaviour
{

    public void Open()
    {

    }

}
