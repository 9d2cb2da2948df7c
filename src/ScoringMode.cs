/// <summary>
/// How a score is derived from the level's time parameters or from drift.
/// </summary>
public enum ScoringMode
{
	//	If both Goal Time and Default Time parameters are specified,
	//	player's score will be based upon difference between those
	//	two values.
	DefaultTime,
	
	//	Like DefaultTime, but score will be based upon
	//	difference between Goal Time and total Drive Time.
	ReversedTime,
	
	//	Score will be increased by the tick value for each second of Drift time.
	Drift,
}
