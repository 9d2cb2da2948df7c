/// <summary>
/// Push record of the kind held in PMPushes, with its text, additional data and a when string.
/// </summary>
public struct PMPush
{
	public string text;
	public string additionalData;
	public string when;
	public bool isAMPWF;
}
