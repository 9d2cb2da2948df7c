/*
 * Serializable holder of four edge margins, editable in the Unity inspector.
 */
using UnityEngine;

[System.Serializable]
public class Margin {
	public float marginTop;
	public float marginBottom;
	public float marginLeft;
	public float marginRight;
}
