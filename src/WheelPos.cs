/// <summary>
/// Wheel positions, with the front pair numbered before the rear pair.
/// </summary>
public enum WheelPos
{
	FRONT_LEFT,
	FRONT_RIGHT,
	REAR_LEFT,
	REAR_RIGHT
}
