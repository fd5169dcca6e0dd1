using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonClick : MonoBehaviour, IPointerClickHandler // required interface when using the OnPointerClick method.
{
    public int index;
    //Do this when the mouse is clicked over the selectable object this script is attached to.
    public void OnPointerClick(PointerEventData eventData)
    {
        // Only right clicks are acted on; left and middle clicks are ignored.
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            RightClick();
        }
    }

    public void RightClick()
    {
    }
}
