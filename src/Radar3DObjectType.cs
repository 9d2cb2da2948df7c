using UnityEngine;

/// <summary>
/// Тип объекта на радаре.
/// </summary>
public enum Radar3DObjectType 
{
	
	/// <summary>
	/// Отсутствует.
	/// </summary>
	NONE,
	/// <summary>
	/// Игрок.
	/// </summary>
	PLAYER,
	/// <summary>
	/// Враг.
	/// </summary>
	ENEMY,
	/// <summary>
	/// Цель.
	/// </summary>
	TARGET
}
