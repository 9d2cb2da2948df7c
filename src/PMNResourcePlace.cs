/// <summary>
/// Where a resource is loaded from: Unity resources, a plain file, or a URL.
/// </summary>
public enum PMNResourcePlace
{
	unity_resource,
	normal_file,
	url
}
