/*
 * Shows each tutorial number at most once, recorded in Lists.TutorialsViewed. OpenTutorial reads
 * the text by reflection from GameText's static field named "t" plus the number. The toggle writes
 * straight into MiscGameData.showTutorials.
 */
using UnityEngine;
using UnityEngine.UI;

// The tutorial box: each tutorial (GameText t0, t1, ...) is shown the first time the player reaches it, while
// tutorials are on.
public class Tutorial : MonoBehaviour
{
    public static Tutorial instance;

    public Text TutorialLabel;
    public Toggle ShowTutorialsToggle;
    public Button CloseButton;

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

        CloseButton.onClick.AddListener(delegate { gameObject.SetActive(false); });
        ShowTutorialsToggle.onValueChanged.AddListener(delegate (bool _on) { Raiders.MiscGameData.showTutorials = _on; });
    }

    public void OpenTutorial(int _tutorial)
    {
        if (Lists.TutorialsViewed.Contains(_tutorial))
        {
            return;
        }
        // Recorded before the box opens, so the tutorial counts as viewed even if it is closed at
        // once.
        Lists.TutorialsViewed.Add(_tutorial);

        gameObject.SetActive(true);
        // A number with no matching t field makes GetField return null and this line throws, after
        // the number is already recorded.
        TutorialLabel.text = (string)typeof(GameText).GetField("t" + _tutorial).GetValue(null);
        ShowTutorialsToggle.GetComponentInChildren<Text>().text = GameText.showTutorials;
        ShowTutorialsToggle.isOn = Raiders.MiscGameData.showTutorials;
    }
}
