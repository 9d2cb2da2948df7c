/// <summary>
/// Letter case for displayed text: unchanged, uppercase, or lowercase.
/// </summary>
public enum TextDisplayMode
{
	Default,
	Uppercase,
	Lowercase
}
