/*
 * Accepts pointer enter and exit events and does nothing with either.
 */
using UnityEngine.EventSystems;

public class TooltipIgnore : UnityEngine.MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}
}
