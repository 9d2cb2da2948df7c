/*
 * Feature areas that performance settings can target, with NONE as 0.
 */
namespace Performance
{
	public enum PerformanceFunctionality
	{
		NONE,
		MIRRORS,
		LIGHTMAPS,
		EVERYPLAY,
		CAMERA_SETTINGS,
		QUALITY_SETTINGS,
		SKYBOX,
		TRAFFIC,
		LIGHTING,
		VIDEO_ADS
	}
}
