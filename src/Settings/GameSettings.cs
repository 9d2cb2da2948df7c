namespace Settings
{
	/// <summary>
	/// Settings of the running game: the chosen level and the hint last shown.
	/// </summary>
	public class GameSettings
	{
		private static GameSettings instance;

		public static GameSettings Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new GameSettings();
				}
				return instance;
			}
		}

		public int CurrentHint;
		public LevelSettings levelSettings = new LevelSettings();
	}
}
