/*
 * When a provider is brought up, ranked from on_start as 1 through on_idle and on_demand to never
 * as 4.
 */
using UnityEngine;

public enum PMProviderPriority
{
	on_start = 1,
	on_idle = 2,
	on_demand = 3,
	never = 4
}
