/*
 * Reads Unity's Horizontal and Vertical input axes on each property access; each value is in
 * -1..1.
 */
using UnityEngine;
using BuildVersionInfo;

public class PlayerInput : MonoBehaviourSingleton<PlayerInput>
{
	public float CyclicLeftRight {
		get {
			return Input.GetAxis("Horizontal");
		}
	}

	public float CyclicUpDown {
		get {
			return Input.GetAxis("Vertical");
		}
	}
}
