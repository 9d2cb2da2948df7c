/*
 * Turns the movement dpad on this object into stepped throttle and tail-rotor inputs and turns the
 * object toward the stick direction. Start creates the two InputControll components that Update
 * writes; each axis maps to -1, 0 or 1, and an assigned rotation dpad overrides the facing.
 */
using UnityEngine;
	
public class ThrottleTailController : MonoBehaviour {
	public Camera mainCamera;
	public DynamicDpad rotationDpad;
	public float cameraHeight = 10f;
	public float movementSpeed = 10f;
	
	public float turnSpeed = 10f;

	private InputControll[] inputControll;
	private DynamicDpad dpad;
	private CharacterController controller;
	
	void Start() {
		dpad = gameObject.GetComponent<DynamicDpad>();
		inputControll = new InputControll[2];
		for (int i = 0; i < inputControll.Length; i++) {
			inputControll[i] = gameObject.AddComponent<InputControll>();
		}
		inputControll[0].name = "Throttle";
		inputControll[1].name = "TailRotor";
	}
	
	void Update() {
		float dt = Time.deltaTime;
		
		if (dpad != null) {
			Vector3 motion = new Vector3(dpad.Axes.x * movementSpeed * dt, 0, dpad.Axes.y * movementSpeed * dt);
			// When a dpad exists but no HeliController instance does, Update returns here, so the
			// rotation dpad branch below is skipped too.
			if (HeliController.Instance == null) {
				return;	
			}
			
			// Axes snap at ±0.5, so x = 0.7 gives 1 and x = 0.3 gives 0.
			if (dpad.Axes.x > 0.5f) {
				inputControll[1].Value = 1;	
			} else if (dpad.Axes.x < -0.5f) {
				inputControll[1].Value = -1;
			} else {
				inputControll[1].Value = 0;
			}
				
			if (dpad.Axes.y > 0.5f) {
				inputControll[0].Value = 1;	
			} else if (dpad.Axes.y < -0.5f) {
				inputControll[0].Value = -1;	
			} else {
				inputControll[0].Value = 0;	
			}
			
			if (motion.sqrMagnitude != 0 && rotationDpad == null) {
				var newRot = Quaternion.LookRotation(motion);
				transform.rotation = Quaternion.Slerp(transform.rotation, newRot, dt * turnSpeed);
			}
		}
		if (rotationDpad != null && rotationDpad.HasNonZeroInput) {
			var motion = new Vector3(rotationDpad.Axes.x, 0, rotationDpad.Axes.y);
			var newRot = Quaternion.LookRotation(motion);
			transform.rotation = Quaternion.Slerp(transform.rotation, newRot, dt * turnSpeed);
		}
	}

}
