/*
 * Component that only exposes a SpriteRenderer field for other code to assign.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombatBackground : MonoBehaviour
{

    public SpriteRenderer BackgroundSprite;
}
