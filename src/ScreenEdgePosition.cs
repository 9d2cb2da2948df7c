using UnityEngine;

/// <summary>
/// Posible Screen Edge Posision .
/// </summary>
public enum ScreenEdgePosition {
	
	TopLeft,
	
	TopRight,
	
	BottomLeft,
	
	BottomRight,
	
	Top,
	
	Bottom,
	
	Left,
	
	Right,
	
	/// <summary>
	/// None is 999, so the values are not contiguous; do not iterate by range.
	/// </summary>
	None=999
}
