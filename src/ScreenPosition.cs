using UnityEngine;

/// <summary>
/// Положение конпки на экране.
/// </summary>
public enum ScreenPosition
{	
	/// <summary>
	/// Верхний левый угол.
	/// </summary>
	UpperLeft,
	/// <summary>
	/// Верхняя центральная точка экрана.
	/// </summary>
	UpperMiddle,
	/// <summary>
	/// Верхний правый угол.
	/// </summary>
	UpperRight,
	/// <summary>
	/// Левый угол.
	/// </summary>
	Left,
	/// <summary>
	/// Центральная точка экрана.
	/// </summary>
	Middle,
	/// <summary>
	/// Правый угол.
	/// </summary>
	Right,	
	/// <summary>
	/// Нижний левый угол.
	/// </summary>
	LowerLeft,
	/// <summary>
	/// Нижняя центральная точка экрана.
	/// </summary>
	LowerMiddle,
	/// <summary>
	/// Нижний правый угол.
	/// </summary>
	LowerRight
}
