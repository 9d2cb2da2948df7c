/*
 * Contract for a popup tied to an app id that reports which button was clicked.
 */
using UnityEngine;

public interface IPopupWithIcon
{
	event PMActionString ClickButtonEvent;
	bool IsAppInstalled(string appId);
	void Initialize(Transform parent, string[] apps);
	void ShowPopup(string appId, string title, string message, string[] buttons);
}
