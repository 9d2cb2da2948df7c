/// <summary>
/// Screen side used for off-screen placement, listed clockwise starting from the top.
/// </summary>
public enum OffscreenPlacement
{
	Top,
	Right,
	Bottom,
	Left
}
