/// <summary>
/// Video availability.
/// </summary>
public enum PMVideoAvailability
{
	/// <summary>
	/// instant is 0; the trailing comma adds no member.
	/// </summary>
	instant,
	after_cache,
	impossible_to_verify,
}
