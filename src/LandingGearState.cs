/// <summary>
/// Landing gear state.
/// </summary>
public enum LandingGearState
{
	/// <summary>
	/// Explicit 0 and 1; keep them if the values are stored or compared as ints.
	/// </summary>
	isShow = 0,
	isHide = 1
}
