/*
 * Drives one shared tooltip panel, registered in a static field on Awake and hidden at once.
 * ShowToolTip fills the text, stores pixel offsets and sizes the background to fit, while a
 * repeating timer moves the panel after the mouse, shifted by those offsets.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tooltip : MonoBehaviour
{
	public static Tooltip instance;
	public static bool toolTipActive;

	public Text ToolTipText;
	private RectTransform BackgroundRectTransform;

	private int tooltipAdjustment;
	private int tooltipAdjustmentVertical;


	private void Start()
	{
		// Start runs only once the object is first active, so tracking begins with the first
		// ShowToolTip.
		InvokeRepeating("UpdateMousePosition", 0.0f, 0.015f);
	}

	private void Awake()
	{
		instance = this;
		BackgroundRectTransform = GetComponent<RectTransform>();
		toolTipActive = true;
		HideToolTip();
	}

	public void ShowToolTip(string _input, int _tooltipAdjustment, int _tooltipAdjustmentVertical)
	{
		// Empty text leaves the tooltip as it was.
		if (_input.Length == 0)
		{
			return;
		}
		else
		{
			gameObject.SetActive(true);

			ToolTipText.text = _input;
			tooltipAdjustment = _tooltipAdjustment;
			tooltipAdjustmentVertical = _tooltipAdjustmentVertical;

			float textPaddingSize = 6f;

			// Six pixels each side: preferred text 100 by 20 gives a 112 by 32 background.
			Vector2 backgorundSize = new Vector2(ToolTipText.preferredWidth + textPaddingSize * 2,
				ToolTipText.preferredHeight + textPaddingSize * 2);

			BackgroundRectTransform.sizeDelta = backgorundSize;
		}
	}

	public void HideToolTip()
	{
		gameObject.SetActive(false);
	}

	public void UpdateMousePosition()
	{
		Vector2 pos;
		// A fixed 50-pixel right shift precedes the horizontal adjustment, so adjustment 10 puts
		// the tooltip 60 pixels right of the cursor.
		Vector3 mouseposition = new Vector3(Input.mousePosition.x + (50 + tooltipAdjustment), Input.mousePosition.y + tooltipAdjustmentVertical, Input.mousePosition.z);

		// Null camera matches a Screen Space Overlay canvas; the result is in the parent's local
		// space.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.GetComponent<RectTransform>(),
			mouseposition, null, out pos);

		transform.localPosition = pos;
	}
}
