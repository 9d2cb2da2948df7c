/*
 * Holds one Vector2, VisibleArea, and no behaviour.
 */
using UnityEngine;

public class SlideList : MonoBehaviour
{
	public Vector2 VisibleArea;
}
