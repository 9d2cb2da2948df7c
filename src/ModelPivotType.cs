using UnityEngine;

/// <summary>
/// Тип "Петли" крутящихся частей 3d моделей
/// </summary>
public enum ModelPivotType
{
	/// <summary>
	/// Declaration order sets the ints; append new pivots.
	/// </summary>
	PivotLAileron,
	PivotRAileron,
	PivotRudder,
	PivotStabilator
}
