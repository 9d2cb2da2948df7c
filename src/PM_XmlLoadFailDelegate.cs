/// <summary>
/// Callback that receives the path of an XML file that failed to load.
/// </summary>
public delegate void XmlLoadFailDelegate(string xmlPath);
