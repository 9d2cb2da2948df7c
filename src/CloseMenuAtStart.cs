/*
 * Closes the menu named menuName through MenuManager when the object starts.
 */
using UnityEngine;

public class CloseMenuAtStart : MonoBehaviour 
{
	public string menuName;

	private void Start()
	{
		MenuManager.Instance.CloseMenu(menuName);
	}
}
