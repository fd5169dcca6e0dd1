/*
 * Holds a resource's portrait with its label, category, description and technical texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceBox : MonoBehaviour
{
    public Image Portrait;
    public Text Label;
    public Text Category;
    public Text Description;
    public Text Technical;
}
