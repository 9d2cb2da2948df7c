/// <summary>
/// Time window for leaderboard queries: all time, today, or a week.
/// </summary>
public enum LeaderboardTimeScope
{
	all,
	today,
	week
}
