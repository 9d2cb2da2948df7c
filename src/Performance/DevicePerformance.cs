/*
 * Holds one shared record of the running device's type and performance class, and answers
 * per-feature questions about whether a feature should be cut back on it. InitPerformance fills
 * it: it loads remote per-feature rules keyed by PerformanceFunctionality, optionally replaces the
 * device-to-class table from a remote config, works out the device type and class, then marks
 * itself initialized and raises PerformanceInitialized. Queries compare the current class against
 * thresholds taken from those rules or from callers. SetPerformanceClass lets code change the
 * class later, which swaps shaders and raises PerformanceClassChanged.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace Performance
{
    public class DevicePerformance
    {
        private Dictionary<PerformanceFunctionality, DisabledFunctionalityParams> remotePerformanceSettings;        
        /// <summary>
        /// Maps hardware identifier strings to device types; several identifiers can share one
        /// type, and an identifier missing here leaves the type Undefined before the memory-based
        /// rules run.
        /// </summary>
        private Dictionary<string, iOSDeviceType> devicesTypeMap = new Dictionary<string, iOSDeviceType>
        {
            {"Android_Low",         iOSDeviceType.Android_Low},
            {"Android_Medium",      iOSDeviceType.Android_Medium},
            {"Android_Hi",          iOSDeviceType.Android_Hi},

            {"iPhone1,1",   iOSDeviceType.iPhone1G},
            {"iPhone1,2",   iOSDeviceType.iPhone3G},
            {"iPhone2,1",   iOSDeviceType.iPhone3GS},
            {"iPhone3,1",   iOSDeviceType.iPhone4},
            {"iPhone3,2",   iOSDeviceType.iPhone4},
            {"iPhone3,3",   iOSDeviceType.iPhone4},
            {"iPhone4,1",   iOSDeviceType.iPhone4S},
            {"iPhone5,1",   iOSDeviceType.iPhone5},
            {"iPhone5,2",   iOSDeviceType.iPhone5},
            {"iPhone5,3",   iOSDeviceType.iPhone5},
            {"iPhone5,4",   iOSDeviceType.iPhone5},
            {"iPhone6,1",   iOSDeviceType.iPhone5S},
            {"iPhone6,2",   iOSDeviceType.iPhone5S},

            {"iPod1,1",     iOSDeviceType.iPod1},
            {"iPod2,1",     iOSDeviceType.iPod2},
            {"iPod3,1",     iOSDeviceType.iPod3},
            {"iPod4,1",     iOSDeviceType.iPod4},
            {"iPod5,1",     iOSDeviceType.iPod5},

            {"iPad1,1",     iOSDeviceType.iPad1},

            {"iPad2,1",     iOSDeviceType.iPad2},
            {"iPad2,2",     iOSDeviceType.iPad2},
            {"iPad2,3",     iOSDeviceType.iPad2},

            {"iPad2,5",     iOSDeviceType.iPadMini},
            {"iPad2,6",     iOSDeviceType.iPadMini},
            {"iPad2,7",     iOSDeviceType.iPadMini},

            {"iPad3,1",     iOSDeviceType.iPad3},
            {"iPad3,2",     iOSDeviceType.iPad3},
            {"iPad3,3",     iOSDeviceType.iPad3},

            {"iPad3,4",     iOSDeviceType.iPad4},
            {"iPad3,5",     iOSDeviceType.iPad4},
            {"iPad3,6",     iOSDeviceType.iPad4},

            {"iPad4,1",     iOSDeviceType.iPadAir},
            {"iPad4,2",     iOSDeviceType.iPadAir},
            {"iPad4,3",     iOSDeviceType.iPadAir},

            {"iPad4,4",     iOSDeviceType.iPadMiniRetina},
            {"iPad4,5",     iOSDeviceType.iPadMiniRetina},
        };


        /// <summary>
        /// Keyed by device-type names, not raw identifiers; a device absent from it keeps the Fast
        /// class set at the start of EstablishPerformanceClass. A non-empty remote redefinition
        /// replaces the whole table.
        /// </summary>
        private Dictionary<string, DevicePerformanceClass> deviceClassMap = new Dictionary<string, DevicePerformanceClass>
        {
            //slow
            {iOSDeviceType.iPod1.ToString(),            DevicePerformanceClass.Slow},
            {iOSDeviceType.iPod2.ToString(),            DevicePerformanceClass.Slow},
            {iOSDeviceType.iPod3.ToString(),            DevicePerformanceClass.Slow},
            {iOSDeviceType.iPod4.ToString(),            DevicePerformanceClass.Slow},
            {iOSDeviceType.iPhone1G.ToString(),         DevicePerformanceClass.Slow},
            {iOSDeviceType.iPhone3G.ToString(),         DevicePerformanceClass.Slow},
            {iOSDeviceType.iPhone3GS.ToString(),        DevicePerformanceClass.Slow},
            {iOSDeviceType.iPhone4.ToString(),          DevicePerformanceClass.Slow},

            //medium
            {iOSDeviceType.iPad1.ToString(),            DevicePerformanceClass.Medium_Slow},

            {iOSDeviceType.iPad3.ToString(),            DevicePerformanceClass.Medium},

            {iOSDeviceType.iPad2.ToString(),            DevicePerformanceClass.Medium_Fast},
            {iOSDeviceType.iPadMini.ToString(),         DevicePerformanceClass.Medium_Fast},

            {iOSDeviceType.iPod5.ToString(),            DevicePerformanceClass.Medium_Fast},
            {iOSDeviceType.iPhone4S.ToString(),         DevicePerformanceClass.Medium_Fast},

            //fast
            // default = fast
        };
        
        private static DevicePerformance instance;


        public event Action PerformanceClassChanged;
        public event Action PerformanceInitialized;
        
        public DevicePerformanceClass PerformanceClass { get; private set; }
        public string DeviceIndentifier { get; private set; }
        public iOSDeviceType DeviceType { get; private set; }
        
        public bool IsInitialized { get; private set; }
        
        /// <summary>
        /// Created lazily on first access, so every caller shares the same instance and its state.
        /// </summary>
        public static DevicePerformance Instance { 
            get 
            {
                if (instance == null)
                    instance = new DevicePerformance();
                   
                return instance;
            } 
        }

        public void InitPerformance()
        {
            // Order matters: the class table must be redefined before EstablishPerformanceClass
            // reads it, and the initialized event fires last so handlers see a finished device
            // type and class.
            SetupPerformanceParameters();
            UpdateRemotePerformaceClasses();
            EstablishPerformanceClass();
            OnPerformanceInitialized();
        }

        void SetupPerformanceParameters ()
        {
            // Each enum value, NONE included, is looked up remotely by its name; a value with no
            // string, or with a string that does not parse, gets no entry.
            foreach (PerformanceFunctionality paramType in Enum.GetValues(typeof(PerformanceFunctionality)))
            {
                string remoteString = PluginManagerUtil.GetRemoteParameter(paramType.ToString());

                if (!String.IsNullOrEmpty(remoteString))
                {
                    DisabledFunctionalityParams disabledParams = DisabledFunctionalityParams.ParseFromString(remoteString);
                    if (disabledParams != null)
                    {
                        disabledParams.functionalityType = paramType;

                        // The dictionary is created only when the first rule parses, so it stays
                        // null when there are none; GetRemoteSettings allows for that.
                        if (remotePerformanceSettings == null)
                            remotePerformanceSettings = new Dictionary<PerformanceFunctionality, DisabledFunctionalityParams>();

                        remotePerformanceSettings[paramType] = disabledParams;
                    }
                }
            }
        }

        void UpdateRemotePerformaceClasses ()
        {
            string performanceClassXML = PluginManagerUtil.GetRemoteParameter(RemoteParamName.PERFORMANCE_CLASS_REDEFINE);

            PerformanceClassConfig classConfig = PerformanceClassConfig.ParseFromString(performanceClassXML);
            if (classConfig != null && classConfig.performanceClassDefinition != null)
            {
                Dictionary<string, DevicePerformanceClass> updatedDictionary = new Dictionary<string, DevicePerformanceClass>();
                for (int i = 0; i < classConfig.performanceClassDefinition.Length; i++)
                {
                    for (int ii = 0; ii < classConfig.performanceClassDefinition[i].deviceTypes.Length; ii++)
                    {
                        // If a device type appears under several definitions, the later one wins.
                        updatedDictionary[classConfig.performanceClassDefinition[i].deviceTypes[ii]] = classConfig.performanceClassDefinition[i].performanceClass;
                    }
                }

                // Replacing the whole table means a device listed in the old table but not in the
                // remote one drops back to the Fast default.
                if (updatedDictionary.Count > 0)
                    deviceClassMap = updatedDictionary;
            }
        }


        public bool ClassSlowerEqual (PerformanceFunctionality functionality, DevicePerformanceClass performanceClass)
        {
            return ClassSlowerEqual(GetRemoteSettings(functionality), performanceClass);
        }

        /// <summary>
        /// With a usable rule, the threshold comes from the rule's first class entry (or None), not
        /// from the argument; the argument is used only when the rule is null or of kind NONE.
        /// </summary>
        public bool ClassSlowerEqual (DisabledFunctionalityParams functionalityParams, DevicePerformanceClass performanceClass)
        {
            if (functionalityParams != null && functionalityParams.functionalityType != PerformanceFunctionality.NONE)
                return ClassSlowerEqual(GetDefaultFunctionalityClass(functionalityParams, performanceClass));

            return ClassSlowerEqual(performanceClass);
        }

        public bool ClassSlowerEqual (DevicePerformanceClass performanceClass)
        {
            // Compares enum values directly, so the meaning rests on the numeric order of
            // DevicePerformanceClass: true when the current class is numerically at or below the
            // threshold.
            return PerformanceClass <= performanceClass;
        }


        public bool ContainsCurrentDevice (DisabledFunctionalityParams functionalityParameters)
        {
            string deviceStringID = GetCurrentStringIdentifier();
            // Matching is an exact string comparison against GetCurrentStringIdentifier, so rule
            // entries must use the device-type name, or the raw identifier when the type is
            // Undefined.
            return functionalityParameters.deviceParams != null && 
                (Array.Exists(functionalityParameters.deviceParams, x => { return x.deviceIdentifier.Equals(deviceStringID); }));
        }


        /// <summary>
        /// Reverse lookup over the identifier table; for types with several identifiers, whichever
        /// matching key the dictionary enumerates first is returned.
        /// </summary>
        public string MapEnumToString (iOSDeviceType deviceType)
        {
            foreach (var item in devicesTypeMap) 
            {
                if (item.Value == deviceType)
                    return item.Key;
            }

            Debug.LogWarning("Device type map is not defined correctly");
            return null;
        }


        public bool IsOpenGL1 ()
        {
            return false;
        }


        private void EstablishPerformanceClass ()
        {
            // Fast is the fallback when neither lookup at the end finds a class.
            PerformanceClass = DevicePerformanceClass.Fast;

            DeviceIndentifier = PluginManager.GetDeviceTypeString();

            iOSDeviceType iosType;
            if (DeviceIndentifier != null && devicesTypeMap.TryGetValue(DeviceIndentifier, out iosType))
            {
                DeviceType = iosType;
            }
            else
            {
                DeviceType = iOSDeviceType.Undefined;
            }

		// With the preference at 0, the three memory tests together cover every size, so
		// DeviceType always ends as an Android type and the identifier-based type above is
		// overwritten. Example: 1024 MB gives Android_Medium; 700 MB gives Android_Low.
		if (PlayerPrefs.GetInt("Low_Quality_Selected",0) == 0)
		{
            		string deviceModel = SystemInfo.deviceModel;
			if(SystemInfo.systemMemorySize <= 860 || deviceModel.Contains("KFSOWI") || deviceModel.Contains("KFTT"))
			{
				DeviceType = iOSDeviceType.Android_Low;
			}
			else if(SystemInfo.systemMemorySize > 860 && SystemInfo.systemMemorySize < 1500)
			{
				DeviceType = iOSDeviceType.Android_Medium;
			}
			else if(SystemInfo.systemMemorySize >= 1500)
			{
				DeviceType = iOSDeviceType.Android_Hi;
			}
			// Exact model matches, already set to Android_Low by the Contains test, also switch to
			// the quality level named "HalfRes" when one exists.
			if( deviceModel=="KFSOWI" || deviceModel=="KFTT" )
			{
				DeviceType = iOSDeviceType.Android_Low;
				for (int i = 0; i < QualitySettings.names.Length; i++)
				{
					if (QualitySettings.names[i] == "HalfRes")
					{
						Debug.Log ("-----> Setting Quality to: HalfRes <-----");
						QualitySettings.SetQualityLevel(i);
						break;
					}
				}
			}
		}
		Debug.Log ("ABBA Android Device type: " + DeviceType.ToString ());

            DevicePerformanceClass performanceClass;
            // The type name is tried first and the raw identifier second. The built-in table has
            // no Android entries, so an Android type only gets a class here if a remote table
            // lists it or the raw identifier is a key; otherwise it stays Fast.
            if (deviceClassMap.TryGetValue(DeviceType.ToString(), out performanceClass) || (DeviceIndentifier != null && deviceClassMap.TryGetValue(DeviceIndentifier, out performanceClass))) 
            {
                PerformanceClass = performanceClass;
            }
        }


        public DisabledFunctionalityParams GetRemoteSettings (PerformanceFunctionality functionalityType)
        {
            DisabledFunctionalityParams result;
            // Returns null when no remote rules loaded at all, or when there is none for this
            // functionality.
            if (remotePerformanceSettings != null && remotePerformanceSettings.TryGetValue(functionalityType, out result))
            {
                return result;
            }

            return null;
        }


        /// <summary>
        /// True only when a remote rule exists and lists the current device; class thresholds are
        /// not consulted here.
        /// </summary>
        public bool IsFunctionalityDisabledOnDevice (PerformanceFunctionality functionalityType)
        {
            DisabledFunctionalityParams functionality = GetRemoteSettings(functionalityType);
            if (functionality != null)
            {
                return ContainsCurrentDevice(functionality);
            }

            return false;
        }
        
        private DevicePerformanceClass GetDefaultFunctionalityClass (PerformanceFunctionality functionalityType, DevicePerformanceClass defaultClass)
        {
            return GetDefaultFunctionalityClass(GetRemoteSettings(functionalityType), defaultClass);
        }


        /// <summary>
        /// Only the first class entry is used. A rule marked ClassDefined with a null or empty
        /// class list yields None. An undefined enum value in the first entry, or a rule not marked
        /// ClassDefined, falls back to defaultClass.
        /// </summary>
        private DevicePerformanceClass GetDefaultFunctionalityClass (DisabledFunctionalityParams functionalityParams, DevicePerformanceClass defaultClass)
        {
            if (functionalityParams != null)
            {
                if (functionalityParams.ClassDefined)
                {
                    if (functionalityParams.classParams != null && functionalityParams.classParams.Length > 0)
                    {
                        if (Enum.IsDefined(typeof (DevicePerformanceClass), functionalityParams.classParams[0].performanceClass))
                        {
                            return functionalityParams.classParams[0].performanceClass;
                        }
                    }
                    else
                    {
                        return DevicePerformanceClass.None;
                    }
                }
            }

            return defaultClass;
        }


        public DisabledClassParam GetValueForCurrentClass (PerformanceFunctionality functionalityType)
        {
            return GetValueForCurrentClass(GetRemoteSettings(functionalityType));
        }


        public DisabledClassParam GetValueForCurrentClass (DisabledFunctionalityParams functionalityParameters)
        {
            // Sorts the caller's array in place, so the stored remote rule is reordered too, then
            // returns the first entry whose threshold the current class is at or below. Example:
            // thresholds with values 3 and 1 and a current class of 2 sort to 1, 3, and the entry
            // with 3 is returned. Returns null when none qualifies or the list is empty.
            if (functionalityParameters.classParams != null && functionalityParameters.classParams.Length > 0)
            {
                Array.Sort(functionalityParameters.classParams,
                    (a, b) => { return a.performanceClass.CompareTo(b.performanceClass); });

                for (int j = 0; j < functionalityParameters.classParams.Length; j++)
                {
                    if (Instance.ClassSlowerEqual(functionalityParameters.classParams[j].performanceClass))
                    {
                        Debug.Log("!!!!!!!!!!! RETURN FOR " + functionalityParameters.classParams[j].performanceClass + " CURRENT IS " + PerformanceClass);
                        return functionalityParameters.classParams[j];
                    }
                }
            }

            return null;
        }

        public string GetCurrentStringIdentifier ()
        {
            // Prefers the device-type name and falls back to the raw hardware identifier when the
            // type is Undefined.
            if (Instance.DeviceType != iOSDeviceType.Undefined)
            {
                return Instance.DeviceType.ToString();
            }

            return Instance.DeviceIndentifier;
        }


        public void SetShaders ()
        {
            SetShaders(false);
        }


        public void SetShaders (bool isForced)
        {
            // Runs only when the current class is at or below Medium_Slow, or when forced.
            if (ClassSlowerEqual(DevicePerformanceClass.Medium_Slow) || isForced)
            {
                // Replacement list, read by index alongside shaderOriginalList: a material using
                // the original at index i gets the shader at index i here.
                List<Shader> shadersList = new List<Shader>
			    {
				    Shader.Find("Unlit/Texture"),
				    Shader.Find("Unlit/Transparent Cutout"),
				    Shader.Find("Unlit/Transparent"),
				    Shader.Find("Mobile/Diffuse"), 
				    Shader.Find("Mobile/Diffuse"),
				    Shader.Find("Mobile/Diffuse"),
				    Shader.Find("Specular") //Specialized
    			};
                
			    List<Shader> shaderOriginalList = new List<Shader>() 
			    {
				    Shader.Find("Mobile/Diffuse"), 
				    Shader.Find("Transparent/Cutout/Diffuse"),
				    Shader.Find("Transparent/Diffuse"), 
				    Shader.Find("Bumped Diffuse"),
				    Shader.Find("Mobile/Bumped Diffuse"),
				    Shader.Find("RedDotGames/Mobile/Car Glass Advanced"), // Specialized
				    Shader.Find("Reflective/VertexLit"),
			    };
                
                
                // Shared materials are edited, so every renderer using one changes; gathering them
                // into a distinct list first handles each material once. Example: a material on
                // "Transparent/Diffuse" (index 2) becomes "Unlit/Transparent".
                Renderer[] renderers = GameObject.FindObjectsOfType(typeof(Renderer)) as Renderer[];
                List<Material> materials = new List<Material>();               
                
                foreach (Renderer renderer in renderers)
                {
                    if (!materials.Contains(renderer.sharedMaterial) && renderer.sharedMaterial != null)
                    {
                        materials.Add(renderer.sharedMaterial);
                    }
                }
                
                foreach (Material material in materials)
                {
                    for (int i = 0; i < shaderOriginalList.Count; i++)
                    {
                        if (material.shader == shaderOriginalList[i])
                        {
                            material.shader = shadersList[i];
                        }
                    }                                       
                }                               
            }
        }

        
        // set changes to trigger global changes
        public void SetPerformanceClass (DevicePerformanceClass performanceClass)
        {
            // Does nothing when the class is unchanged; otherwise shaders are checked against the
            // new class before listeners hear of the change.
            if (PerformanceClass != performanceClass)
            {
                PerformanceClass = performanceClass;
                Debug.LogWarning("-----> Device Performace changed to: " + performanceClass);

                SetShaders();
                OnPerformanceClassChanged();
            }
        }


        private void OnPerformanceClassChanged ()
        {
            if (PerformanceClassChanged != null)
            {
                PerformanceClassChanged();
            }
        }

        private void OnPerformanceInitialized()
        {
            // IsInitialized is set before the event fires, so handlers and late subscribers that
            // check it see the finished state.
            IsInitialized = true;
            if (PerformanceInitialized != null)
            {
                PerformanceInitialized();
            }
        }
        
    }
}
