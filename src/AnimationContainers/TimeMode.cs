/*
 * Two timing modes, RealTime and GameTime, for animation containers.
 */
using UnityEngine;

namespace AnimationContainers
{
	public enum TimeMode
	{
		RealTime,
		GameTime
	}
}
