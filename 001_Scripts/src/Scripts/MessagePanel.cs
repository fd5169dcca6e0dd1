/*
 * Holds a message label with player and enemy portraits.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePanel : MonoBehaviour
{
    public Text MessageLabel;
    public Portrait PlayerPortrait;
    public Portrait EnemyPortrait;
}
