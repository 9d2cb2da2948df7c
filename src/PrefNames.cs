/// <summary>
/// Names of stored preference keys for camera, sound, level, car settings and rating; Default is 0.
/// </summary>
public enum PrefNames
{
	Default,
	
	CameraPosition, 
	GridSize,
	SteeringSensitivity,
	LevelName,
	
	Sound,
	Music,
	
	CameraYaw,
	CameraPitch,
	CameraHeight,
	CameraDistance,
	
	LastCarSettingsName,
	
	AllLevelUnlockedThisVersion,
	AlwaysSkipVideoAdQuestion,
	
	LastRateMeDate
}
