/*
 * Same two members as the AnimationContainers enum, but a separate type that cannot be used in its
 * place.
 */
using UnityEngine;

namespace AnimationContainersPMGUI
{
	public enum TimeMode
	{
		RealTime,
		GameTime
	}
}
