using UnityEngine;
using System;
using System.Collections.Generic;

namespace Performance
{
	/// <summary>
	/// Applies a functionality's parameters for this device once DevicePerformance is initialized,
	/// and again whenever the performance class changes. Remote settings replace the local ones.
	/// </summary>
	public abstract class ChangeParametersOnTargetPerformanceBaseClass : MonoBehaviour
	{
		protected PerformanceFunctionality functionality;
		protected DisabledFunctionalityParams localParameters;

		protected virtual void Awake()
		{
			InitFunctionalityParams(functionality);
			DevicePerformance.Instance.PerformanceInitialized += ApplyParameters;
			DevicePerformance.Instance.PerformanceClassChanged += ApplyParameters;

			if (DevicePerformance.Instance.IsInitialized)
				ApplyParameters();
		}

		void OnDestroy()
		{
			DevicePerformance.Instance.PerformanceInitialized -= ApplyParameters;
			DevicePerformance.Instance.PerformanceClassChanged -= ApplyParameters;
		}

		// The current device's entry wins over the class entry; nothing is set when neither exists.
		void ApplyParameters()
		{
			DisabledFunctionalityParams settings = DevicePerformance.Instance.GetRemoteSettings(functionality) ?? localParameters;
			string device = DevicePerformance.Instance.GetCurrentStringIdentifier();

			DisabledDeviceParam deviceParam = settings.deviceParams == null ? null : Array.Find(settings.deviceParams, x => x.deviceIdentifier == device);
			if (deviceParam != null)
			{
				SetParameters(deviceParam.parameters);
				return;
			}

			DisabledClassParam classParam = DevicePerformance.Instance.GetValueForCurrentClass(settings);
			if (classParam != null)
				SetParameters(classParam.parameters);
		}

		protected abstract bool SetParameters(Dictionary<string, string> parameters);

		protected abstract void InitFunctionalityParams(PerformanceFunctionality func);
	}
}
