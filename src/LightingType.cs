/// <summary>
/// Lighting type.
/// </summary>
public enum LightingType
{
	/// <summary>
	/// The none.
	/// </summary>
	NONE,
	/// <summary>
	/// The static.
	/// </summary>
	STATIC,
	/// <summary>
	/// The dynamic.
	/// </summary>
	DYNAMIC
}
