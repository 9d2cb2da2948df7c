/// <summary>
/// Resource group passed as the first argument of the ResourceLoaded callback.
/// </summary>
public enum PMResourceType
{
	bubbles,
	resources
}
