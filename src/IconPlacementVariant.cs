/// <summary>
/// Icon placement variant.
/// </summary>
public enum IconPlacementVariant
{
	/// <summary>
	/// Values start at 2; keep the explicit numbers when adding entries.
	/// </summary>
	CommonSceneLevelsMenu = 2,
	MenuScenePlayMenu = 3,
	GameSceneEndGameMenu = 4,
	CommonSceneShopMenu = 5,
	CommonSceneGameModeMenu = 6
}
