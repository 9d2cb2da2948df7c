using UnityEngine;
using System;
using Performance;

/// <summary>
/// The program's start, on the first scene: once the PluginManager is ready it sets up the
/// device performance and the dev tools, and again after every config refresh.
/// </summary>
public class ApplicationInitialization : MonoBehaviour
{
	public static bool IsInitialized;

	public static event Action InitializedEvent;
	public static event Action Refresh;

	void Awake()
	{
		PluginManager.PluginManagerIsReadyEvent += HandlePluginManagerIsReady;
		PluginManager.RefreshConfigSuccessEvent += HandleRefreshConfigSuccess;

		if (PluginManager.IsPluginManagerReady)
		{
			HandlePluginManagerIsReady();
		}
		else
		{
			PluginManager.StartPluginManager();
		}
	}

	void OnDestroy()
	{
		PluginManager.PluginManagerIsReadyEvent -= HandlePluginManagerIsReady;
		PluginManager.RefreshConfigSuccessEvent -= HandleRefreshConfigSuccess;
	}

	void HandlePluginManagerIsReady()
	{
		Init();
		IsInitialized = true;
		if (InitializedEvent != null) InitializedEvent();
	}

	void HandleRefreshConfigSuccess()
	{
		Init();
		if (Refresh != null) Refresh();
	}

	void Init()
	{
		DevicePerformance.Instance.InitPerformance();
		DevGUITools.Instance.Init();
	}
}
