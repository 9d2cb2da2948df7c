/*
 * Removes the animation component from its GameObject once device performance data is ready, when
 * the current device is listed or its class is at or below a threshold. The inspector's device
 * list and class form a local rule, and remote settings for the chosen functionality can replace
 * parts of it before the check runs.
 */
using UnityEngine;
using Performance;

public class DestroyAnimOnSpecifiedDevices : MonoBehaviour
{
    private DisabledFunctionalityParams specifiedFunctionality;
    public PerformanceFunctionality functionalityType;

    public DevicePerformanceClass performanceClass;
    public iOSDeviceType[] devices;


    void Start() 
    {
        // Subscribing first and then checking IsInitialized covers both orders: if initialization
        // happened before Start, the check runs now; if it happens later, the check runs through
        // the event.
        DevicePerformance.Instance.PerformanceInitialized += HandleInitializedEvent;

        if (DevicePerformance.Instance.IsInitialized)
            CheckDestroy();
    }


    void OnDestroy() 
    {
        // Unsubscribes so the static singleton no longer holds a handler that calls into this
        // destroyed component.
        DevicePerformance.Instance.PerformanceInitialized -= HandleInitializedEvent;
    }


    void HandleInitializedEvent ()
    {
        CheckDestroy();
    }


    private void CheckDestroy ()
    {
        InitSpecifiedDevices();

        // Remote device and class lists, when defined, replace the inspector ones; with NONE the
        // inspector rule is used unchanged.
        if (specifiedFunctionality.functionalityType != PerformanceFunctionality.NONE)
        {
            DisabledFunctionalityParams remoteFunctionality = DevicePerformance.Instance.GetRemoteSettings(specifiedFunctionality.functionalityType);

            Debug.Log(specifiedFunctionality.functionalityType + ":" + (remoteFunctionality == null));

            if (remoteFunctionality != null)
            {
                if (remoteFunctionality.DevicesDefined)
                    specifiedFunctionality.deviceParams = remoteFunctionality.deviceParams;

                if (remoteFunctionality.ClassDefined)
                    specifiedFunctionality.classParams = remoteFunctionality.classParams;
            }
        }

        if (DevicePerformance.Instance.ContainsCurrentDevice(specifiedFunctionality) 
            || DevicePerformance.Instance.ClassSlowerEqual(specifiedFunctionality, performanceClass))
        {
            Destroy(this.gameObject.animation);
        }
    }


    void InitSpecifiedDevices ()
    {
        if (specifiedFunctionality == null)
        {
            specifiedFunctionality = new DisabledFunctionalityParams();
            specifiedFunctionality.functionalityType = functionalityType;
            specifiedFunctionality.classParams = new DisabledClassParam[] {new DisabledClassParam(performanceClass, null)};
            specifiedFunctionality.deviceParams = new DisabledDeviceParam[devices.Length];

            for (int i = 0; i < devices.Length; i++)
            {
                specifiedFunctionality.deviceParams[i] = new DisabledDeviceParam(devices[i], null);
            }
        }
    }
}
