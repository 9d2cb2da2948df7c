/// <summary>
/// Состояние каторое хранит уровень
/// </summary>
public enum LevelState
{
	/// <summary>
	/// Заблочен
	/// </summary>
	Locked,
	/// <summary>
	/// Разблочен
	/// </summary>
	Unlocked,
	/// <summary>
	/// Пройден с отметкой о полном(золотом) прохождении
	/// </summary>
	Gold
}
