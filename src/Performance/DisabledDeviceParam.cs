/*
 * Parameters for one device, matched as a string against
 * DevicePerformance.GetCurrentStringIdentifier. A matching device entry takes precedence over any
 * class entry.
 */
using System.Collections.Generic;

namespace Performance
{
	public class DisabledDeviceParam
	{
		// An iOSDeviceType name, or a raw device identifier (see DevicePerformance.GetCurrentStringIdentifier).
		public string deviceIdentifier;
		public Dictionary<string, string> parameters;

		public DisabledDeviceParam() {}

		public DisabledDeviceParam(iOSDeviceType deviceType) : this(deviceType, null) {}

		public DisabledDeviceParam(iOSDeviceType deviceType, Dictionary<string, string> parameters)
		{
			// The enum name becomes the identifier, so it matches only an identifier spelled
			// exactly that way.
			deviceIdentifier = deviceType.ToString();
			this.parameters = parameters;
		}
	}
}
