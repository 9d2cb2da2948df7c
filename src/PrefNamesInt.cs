/// <summary>
/// Integer preference keys numbered by position from Default as 0, so inserting a member shifts
/// every later value, which matters wherever the number rather than the name is stored.
/// </summary>
public enum PrefNamesInt
{
	Default,
	
	GameMode,
	GameDifficulty,
	
	PenalizeCollisions,
	
	GearBoxState,
	ManualGearBox,
	
	CameraSetting,
	CarType,
	CameraType,
	
	WasHelpOpened,
	
	DisableAds,
	
	RunsCount,
	
	DoneVIP,
	
	AutoLoadCarSettings,
	
	StarCount,
	CrashCountSincePopup,
	CrashCountSinceAd,
	
	RetryCountSinceModePopup,
	
	WasPromptDisplayed,
	
	WasCrossPromoDisplayed,
	
	SteeringHand,
	SteeringType,
	
	RateMeCompleted,
	
	CrashCountSinceAdPopup,
	
	UseAdPopupInterval,
	
	BannerAdvertIconInterval,
	
	OutOfTimeCountSincePopup,
	OutOfTimeCountSinceAd,
	
	WasMenuSkipped,
	
	StarCountExtra
}
