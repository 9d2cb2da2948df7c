/// <summary>
/// Game modes. Their names appear in LevelList lines and in PlayerPrefs keys.
/// </summary>
public enum GameMode
{
	Career1,
	Career2,
	Career3,
	Caravans
}
