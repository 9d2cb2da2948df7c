/// <summary>
/// Cross-promo frequency: everytime is 1, once_per_hour 2, once_per_day 3, and the custom interval
/// is -1.
/// </summary>
public enum PMCrossPromoFrequention
{
	once_per_specified_time = -1,
	everytime = 1,
	once_per_hour,
	once_per_day
}
