/*
 * Direction of change over time: Increase is 0 and Decrease is 1.
 */
using UnityEngine;

public enum TimeFlow
{
	Increase,
	Decrease
}
