/*
 * Bit flags, so values combine; for example Back | Left gives 9.
 */
using UnityEngine;

[System.Flags]
public enum RelativePosition
{
	Back = 1,
	Front = 2,
	Right = 4,
	Left = 8,
	Center = 16,
	Free = 32
}
