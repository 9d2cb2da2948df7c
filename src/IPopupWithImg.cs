/*
 * Contract for a popup showing an image from a URL, reporting button clicks and signalling when
 * touches should be disabled and re-enabled.
 */
using UnityEngine;

public interface IPopupWithImg
{
	event PMActionString ClickButtonEvent;
	event PMAction DisableAllTouchesEvent;
	event PMAction EnableAllTouchesEvent;
	event PMAction FalseBackFromBackgroundEvent;
	void Initialize(Transform parent);
	void ShowPopup(string imgUrl, string title, string message, string[] buttons);
}
