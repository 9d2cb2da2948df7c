/// <summary>
/// Icon shown beside a message; None is -1, so every real icon is 0 or higher.
/// </summary>
public enum MessageIcon
{
	None = -1,
	Warning = 0,
	Star = 1	
}
