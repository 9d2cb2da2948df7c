/*
 * Three build kinds, with NONE as the default value 0.
 */
namespace BuildVersionInfo
{
	public enum BuildInfoType
	{
		NONE,
		DEVELOPMENT,
		RELEASE
	}
}
