/*
 * Holds the text of one news entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsItem : MonoBehaviour
{
    public Text newsText;
}
