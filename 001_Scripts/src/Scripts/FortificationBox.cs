/*
 * Holds one fortification entry: name, description, requirement and built labels, a portrait and a
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortificationBox : MonoBehaviour
{
    public Text NameLabel;
    public Text DescriptionLabel;
    public Text RequirementLabel;
    public Text BuiltLabel;
    public Image Portrait;
    public Button ButtonRegular;
}
