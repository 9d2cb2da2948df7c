/// <summary>
/// Changes case by display mode, using the current culture's ToUpper and ToLower. Any other mode
/// returns the text unchanged.
/// </summary>
public static class TextUtils
{
	public static string ApplyDisplayMode(string text, TextDisplayMode displayMode)
	{
		switch (displayMode)
		{
			case TextDisplayMode.Uppercase:
				return text.ToUpper();
			case TextDisplayMode.Lowercase:
				return text.ToLower();
			default:
				return text;
		}
	}
}
