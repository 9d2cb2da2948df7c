/*
 * Parameters for one device performance class, as a name-to-value dictionary. They are applied
 * when no device entry matches. The one-argument constructor leaves parameters null.
 */
using System.Collections.Generic;

namespace Performance
{
	public class DisabledClassParam
	{
		public DevicePerformanceClass performanceClass;
		public Dictionary<string, string> parameters;

		public DisabledClassParam() {}

		public DisabledClassParam(DevicePerformanceClass performanceClass) : this(performanceClass, null) {}

		public DisabledClassParam(DevicePerformanceClass performanceClass, Dictionary<string, string> parameters)
		{
			this.performanceClass = performanceClass;
			this.parameters = parameters;
		}
	}
}
