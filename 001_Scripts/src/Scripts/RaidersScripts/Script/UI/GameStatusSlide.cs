/*
 * Only exposes one Text field; it has no behaviour of its own.
 */
using static Raiders;
using UnityEngine;
using UnityEngine.UI;

public class GameStatusSlide : MonoBehaviour
{
    public Text StatusText;
}
