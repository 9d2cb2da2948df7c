/// <summary>
/// Calendar units which are used in notifications
/// </summary>
public enum PMCalendarUnit
{
	/// <summary>
	/// Powers of two, so units can be held as bits; 2 is the lowest value and 0 is unused.
	/// </summary>
	Era = 2,
	Year = 4,
	Month = 8,
	Day = 16,
	Hour = 32,
	Minute = 64,
	Second = 128,
	Week = 256,
	Weekday = 512,
	WeekdayOrdinal = 1024,
	Quarter = 2048
}
