/// <summary>
/// Kind of resource named in PMDownloadedResource.type: texture, text asset, or mesh.
/// </summary>
public enum PMNResourceType
{
	texture,
	text_asset,
	mesh
}
