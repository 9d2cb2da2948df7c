/// <summary>
/// Контроллер управлением различными типа точек
/// </summary>
public interface  IPointController <T>
{
	/// <summary>
	/// Смещение вверх
	/// </summary>
	/// <param name="controlPoint">Control point.</param>
	void MovePointUp(T controlPoint);
	
	/// <summary>
	/// Смещение вниз
	/// </summary>
	/// <param name="controlPoint">Control point.</param>
	void MovePointDown(T controlPoint);
}
