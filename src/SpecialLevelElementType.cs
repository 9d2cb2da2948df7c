using UnityEngine;

/// <summary>
/// Special level element type.
/// </summary>
public enum SpecialLevelElementType 
{
	/// <summary>
	/// Начальная точка автомобиля
	/// </summary>
	VehiclePlacementStart = 0
}
