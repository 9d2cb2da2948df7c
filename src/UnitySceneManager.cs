/*
 * Wraps the legacy Application scene calls. LoadScene loads a level and then raises
 * LoadSceneFinished with the name it was given.
 */
using UnityEngine;
using System;

public static class UnitySceneManager
{
	public const string MenuSceneName = "Menu";
	public const string LoadingSceneName = "Loading";

	public static event Action<string> LoadSceneFinished;

	public static string CurrentSceneName
	{
		get { return Application.loadedLevelName; }
	}

	public static void LoadScene(string name)
	{
		Application.LoadLevel(name);
		if (LoadSceneFinished != null) LoadSceneFinished(name);
	}
}
