/*
 * Opens and closes menu windows by GameObject name by switching them active or inactive. It tracks
 * the open one in CurrentMenu and raises events for listeners. Instance finds the manager in the
 * scene on first use and caches it.
 */
using UnityEngine;
using System;

public class MenuManager : MonoBehaviour
{
	public MenuWindow[] menus;

	public event Action<MenuWindow> MenuOpen;
	public event Action<MenuWindow> MenuOpened;
	public event Action<MenuWindow> MenuClose;

	public MenuWindow CurrentMenu { get; private set; }

	private static MenuManager instance;

	public static MenuManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(MenuManager)) as MenuManager;
			}
			return instance;
		}
	}

	public void OpenMenu(string name)
	{
		// The name must be in menus; otherwise Array.Find gives null and the next line throws.
		MenuWindow menu = Array.Find(menus, m => m.name == name);
		menu.gameObject.SetActive(true);
		CurrentMenu = menu;
		if (MenuOpen != null) MenuOpen(menu);
		if (MenuOpened != null) MenuOpened(menu);
	}

	public void CloseMenu(string name)
	{
		MenuWindow menu = Array.Find(menus, m => m.name == name);
		menu.gameObject.SetActive(false);
		if (MenuClose != null) MenuClose(menu);
		if (CurrentMenu == menu) CurrentMenu = null;
	}
}
