/// <summary>
/// Level element parameters.
/// </summary>
public enum LevelElementParameters 
{
	/// <summary>
	/// Минимальный класс устройству, необходимый для отображения этого элементу.
	/// </summary>
	MinimumPerformanceClass
}
