/*
 * Lets a component announce when touch input should be turned off and turned back on.
 */
using UnityEngine;

public interface ITouchesDisablingPossible {
	event PMAction TouchesEnableEvent;
	event PMAction TouchesDisableEvent;
}
