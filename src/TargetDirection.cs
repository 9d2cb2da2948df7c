/*
 * Each frame, turns an on-screen arrow to point toward a target, measured from the camera.
 */
using UnityEngine;
public class TargetDirection : MonoBehaviour {
	public GameObject arrow;
	public Transform target;
	public Camera cam;
	Vector3 targetPos;
	Vector3 screenMiddle;
	void Start () {
	
	}
	void Update () {
		Vector3 dir = cam.transform.InverseTransformPoint(target.position);
		// The angle is measured from camera forward: a target ahead gives 0, and one directly
		// right gives 90.
		float rot = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
		arrow.transform.localRotation = Quaternion.Euler(0, 0, rot);
	}
}
