/*
 * Device speed tiers: None is -1, then Slow 0 rising to Fast 4.
 */
using UnityEngine;

namespace Performance
{
	public enum DevicePerformanceClass
	{
		None = -1,
		Slow,
		Medium_Slow,
		Medium,
		Medium_Fast,
		Fast
	}
}
