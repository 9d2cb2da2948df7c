/// <summary>
/// Describes a resource to download: its type, its tag, its URL and a count of tries.
/// </summary>
public struct PMDownloadedResource
{
	public PMNResourceType type;
	public string tag;
	
	public string url;
	public int tryCount;
}
