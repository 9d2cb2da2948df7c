public static class PluginManagerUtil
{
	/// <summary>
	/// The remote value of that key, or null when the remote settings lack it.
	/// </summary>
	public static string GetRemoteParameter(string name)
	{
		PMXmlValue param;
		return PluginManager.RemoteParameters.TryGetValue(name, out param) ? param.value : null;
	}

	public static string GetRemoteParameter(RemoteParamName name)
	{
		return GetRemoteParameter(name.ToString());
	}

	public static bool GetRemoteParamBool(RemoteParamName name)
	{
		bool value;
		bool.TryParse(GetRemoteParameter(name), out value);
		return value;
	}
}
