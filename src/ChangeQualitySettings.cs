/*
 * Maps inspector-set quality level names to device performance classes and to specific device
 * types, and applies a named Unity quality level when a parameter set arrives. Awake fixes the
 * functionality kind and a 60 fps target before the base class's Awake runs.
 * InitFunctionalityParams packs the two inspector arrays into localParameters, with each entry
 * carrying a one-key dictionary under "quality". SetParameters later reads that same key back and
 * switches to the level with that name.
 */
using UnityEngine;
using System.Collections.Generic;
using Performance;

public class ChangeQualitySettings : ChangeParametersOnTargetPerformanceBaseClass
{
    [System.Serializable]
    public class QualityClassChange
    {
        public DevicePerformanceClass devicePerformance;
        public string qualitySettingName;
    }

    [System.Serializable]
    public class QualityDeviceChange
    {
        public iOSDeviceType deviceType;
        public string qualitySettingName;
    }
    
    public QualityClassChange[] qualityClass;
    public QualityDeviceChange[] qualityDevices;
    
    private readonly string qualityParamName = "quality";

    protected override void Awake ()
    {
        // Assigned before base.Awake() is called, so the quality-settings kind is already set
        // while the base Awake runs.
        functionality = PerformanceFunctionality.QUALITY_SETTINGS;

        Application.targetFrameRate = 60;
        
        base.Awake ();
    }

    /// <summary>
    /// Returns true whenever a "quality" entry is present, even if no quality level carries that
    /// name; only an exact, case-sensitive name match changes the level. Example: with levels
    /// {"Low","High"} and value "High", level 1 is applied.
    /// </summary>
    protected override bool SetParameters (Dictionary<string,string> parameters)
    {
        bool success = false;
        
        string setQuality;
        if (parameters != null && parameters.Count > 0 && parameters.TryGetValue(qualityParamName, out setQuality))
        {
            success = true;
            
            for (int i = 0; i < QualitySettings.names.Length; i++)
            {
                if (QualitySettings.names[i] == setQuality)
                {
                    Debug.Log ("[ MORGAN ] >>> : Setting Quality to: " + setQuality);
                    QualitySettings.SetQualityLevel(i);
                    break;
                }
            }
        }

        return success;
    }

    protected override void InitFunctionalityParams (PerformanceFunctionality func)
    {
        localParameters = new DisabledFunctionalityParams();
        localParameters.functionalityType = PerformanceFunctionality.QUALITY_SETTINGS;
        
        // Empty arrays leave classParams and deviceParams unassigned rather than zero-length.
        if (qualityClass.Length > 0)
        {
            localParameters.classParams = new DisabledClassParam[qualityClass.Length];
            for (int i = 0; i < qualityClass.Length; i++)
            {
                localParameters.classParams[i] = new DisabledClassParam();
                localParameters.classParams[i].performanceClass = qualityClass[i].devicePerformance;
                localParameters.classParams[i].parameters = new Dictionary<string, string>();
                localParameters.classParams[i].parameters[qualityParamName] = qualityClass[i].qualitySettingName;
            }
        }
        
        if (qualityDevices.Length > 0)
        {
            localParameters.deviceParams = new DisabledDeviceParam[qualityDevices.Length];
            for (int i = 0; i < qualityDevices.Length; i++)
            {
                localParameters.deviceParams[i] = new DisabledDeviceParam();
                // Devices are keyed by the enum's name, the same string form that
                // DevicePerformance.ContainsCurrentDevice compares against.
                localParameters.deviceParams[i].deviceIdentifier = qualityDevices[i].deviceType.ToString();
                localParameters.deviceParams[i].parameters = new Dictionary<string, string>();
                localParameters.deviceParams[i].parameters[qualityParamName] = qualityDevices[i].qualitySettingName;
            }
        }
    }
}
