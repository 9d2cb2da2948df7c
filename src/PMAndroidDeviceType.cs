/// <summary>
/// Android device kinds; only Unknown is defined, so it is also the default value.
/// </summary>
public enum PMAndroidDeviceType
{
	Unknown
}
