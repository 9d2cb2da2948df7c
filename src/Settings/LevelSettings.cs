namespace Settings
{
	public class LevelSettings
	{
		public GameMode GameMode;
		public VehicleType VehicleType;
		/// <summary>
		/// "level" and the level's number, e.g. "level3".
		/// </summary>
		public string LevelName;
	}
}
