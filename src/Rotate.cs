using UnityEngine;

public class Rotate : MonoBehaviour {
	public Vector3 rotationVector = Vector3.up;
	// Update is called once per frame
	void Update () {
		// Turns by this many degrees every frame, so the spin speed depends on frame rate.
		transform.Rotate(rotationVector);
	}
}
