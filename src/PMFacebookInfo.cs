/// <summary>
/// Facebook user id and name, as delivered through FacebookLoginCompletedEvent.
/// </summary>
public struct PMFacebookInfo
{
	public string id;
	public string name;
}
