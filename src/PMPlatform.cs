/// <summary>
/// Platform the plugin manager targets, with the editor as its own entry.
/// </summary>
public enum PMPlatform
{
	ios,
	editor,
	wp8,
	android,
	amazon
}
