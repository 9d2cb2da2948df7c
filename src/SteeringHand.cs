/// <summary>
/// Steering hand preference; Right is 0, the default value.
/// </summary>
public enum SteeringHand {
	Right, Left
}
