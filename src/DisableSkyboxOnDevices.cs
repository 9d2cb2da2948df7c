/*
 * Switches the attached camera between drawing the skybox and clearing to a flat color, based on
 * the current device and its performance class. Awake subscribes to initialization, refresh and
 * performance-class events, each of which re-runs the same check, and OnDestroy removes those
 * subscriptions. The inspector device list and class threshold are built into parameters once,
 * then overridden part by part by any remote settings for the skybox.
 */
using UnityEngine;
using Performance;

public class DisableSkyboxOnDevices : MonoBehaviour
{
	/// <summary>
	/// Built on the first check and kept, so remote overrides copied into it carry over to later
	/// checks.
	/// </summary>
	DisabledFunctionalityParams specifiedFunctionalityParams;
	
	public DevicePerformanceClass disabledPerformanceClass;
	
	public iOSDeviceType[] disabledDevices;
	
	void Awake()
	{
		DevicePerformance.Instance.PerformanceClassChanged += HandlePerformanceClassChanged;
		ApplicationInitialization.InitializedEvent += HandleInitializedEvent;
		ApplicationInitialization.Refresh += HandleInitializedEvent;
		// Covers initialization that finished before this component woke, since that event will
		// not fire again.
		if(ApplicationInitialization.IsInitialized)
		{
			SetSkybox();
		}
	}
	
	void OnDestroy()
	{
		ApplicationInitialization.Refresh -= HandleInitializedEvent;
		ApplicationInitialization.InitializedEvent -= HandleInitializedEvent;
		if (DevicePerformance.Instance != null)
		{
			DevicePerformance.Instance.PerformanceClassChanged -= HandlePerformanceClassChanged;
		}
	}
	
	void HandleInitializedEvent()
	{
		SetSkybox();
	}
	
	void HandlePerformanceClassChanged()
	{
		SetSkybox();
	}
	
	void SetSkybox()
	{
		InitSpecifiedDevices();
		DisabledFunctionalityParams remoteSettings = DevicePerformance.Instance.GetRemoteSettings(specifiedFunctionalityParams.functionalityType);
		if (remoteSettings != null)
		{
			// Each remote part replaces only its own local part; a remote class list alone keeps
			// the inspector device list.
			if (remoteSettings.DevicesDefined)
			{
				specifiedFunctionalityParams.deviceParams = remoteSettings.deviceParams;
			}
			if (remoteSettings.ClassDefined)
			{
				specifiedFunctionalityParams.classParams = remoteSettings.classParams;
			}
		}
		// A match on either test clears to a color instead of drawing the skybox.
		if (DevicePerformance.Instance.ContainsCurrentDevice(specifiedFunctionalityParams) || DevicePerformance.Instance.ClassSlowerEqual(specifiedFunctionalityParams, disabledPerformanceClass))
		{
			camera.clearFlags = CameraClearFlags.Color;
		}
		else if (camera.clearFlags != CameraClearFlags.Skybox)
		{
			camera.clearFlags = CameraClearFlags.Skybox;
		}
	}
	
	void InitSpecifiedDevices()
	{
		// This null check makes the build run once, so later calls keep earlier remote overrides.
		if (specifiedFunctionalityParams == null)
		{
			specifiedFunctionalityParams = new DisabledFunctionalityParams();
			specifiedFunctionalityParams.functionalityType = PerformanceFunctionality.SKYBOX;
			specifiedFunctionalityParams.classParams = new DisabledClassParam[]
			{
				new DisabledClassParam(disabledPerformanceClass)
			};
			specifiedFunctionalityParams.deviceParams = new DisabledDeviceParam[disabledDevices.Length];
			for (int i = 0; i < disabledDevices.Length; i++)
			{
				specifiedFunctionalityParams.deviceParams[i] = new DisabledDeviceParam(disabledDevices[i]);
			}
		}
	}
}
