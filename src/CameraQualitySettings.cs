using UnityEngine;


public class CameraQualitySettings : MonoBehaviour
{
	public bool checkForTestSlowDevice = false;
	
	
	// Use this for initialization
	void Awake ()
	{
		// Slow devices get a shorter view distance; the test flag forces this path on any device.
		if(IsDevideSlow())
		{
			gameObject.camera.farClipPlane = 1200;
		}
		
		//set the target fps to 30
		Application.targetFrameRate = 30;
	}
	
	bool IsDevideSlow()
	{
		if(Performance.DevicePerformance.Instance.DeviceType == Performance.iOSDeviceType.Android_Low)
			return true;
    			
		return checkForTestSlowDevice;
	}
}
