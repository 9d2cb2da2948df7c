/*
 * Each late frame, eases a smoothed input toward a player control axis picked by modelPivot, or
 * toward zero when joystick use is off, then shapes its size with InputCurve and turns the object
 * from its starting local rotation by up to MaxDeflectionDegrees about ModelRotationAxis; Start
 * must run first to store that starting rotation.
 */
using UnityEngine;
using System;

public class ControlSurface : MonoBehaviour {

	public float MaxDeflectionDegrees = 30;
	private float CurrentDeflection = 0;
	public Vector3 ModelRotationAxis = Vector3.left; // the axis for which the control surface rotates
	public AnimationCurve InputCurve;

	public ModelPivotType modelPivot = ModelPivotType.PivotLAileron;
	
	private float input 	= 0.0f;
	private float inputTemp = 0.0f;

	Quaternion InitialModelRotation = Quaternion.identity;
	public void Start()
	{
		ModelRotationAxis.Normalize();
		InitialModelRotation = gameObject.transform.localRotation;

	}
	
	public void LateUpdate()
	{
		
		if(FlyScript.Instance == null)
			return;
		if (FlyScript.useJoy) {

				switch(modelPivot)
				{
				case ModelPivotType.PivotLAileron:
					inputTemp = PlayerInput.Instance.CyclicLeftRight * -1;
					
					break;
				case ModelPivotType.PivotRAileron:
					inputTemp = PlayerInput.Instance.CyclicLeftRight;
					
					break;
				case ModelPivotType.PivotRudder:
					inputTemp = PlayerInput.Instance.CyclicLeftRight;
					break;
				case ModelPivotType.PivotStabilator:
					inputTemp = PlayerInput.Instance.CyclicUpDown;
					break;
				}
				// A factor of deltaTime * 2 makes this exponential smoothing: at 30 fps about 6.7%
				// of the remaining gap closes per frame.
				input = Mathf.Lerp(input, inputTemp, Time.deltaTime * 2.0f);
		} else {	
			input = Mathf.Lerp(input, 0.0f, Time.deltaTime * 2.0f);
		}
		float newDeflection = InputCurve.Evaluate(Mathf.Abs(input)); // unclipped 0 -> 1
		// With input -0.5, the curve is read at 0.5 and the result negated, so the curve shape is
		// mirrored for both directions.
		newDeflection *= Mathf.Sign(input); // restore -1 -> 1
		CurrentDeflection = newDeflection * MaxDeflectionDegrees;
		// Resetting before Rotate keeps the deflection absolute instead of adding to last frame's
		// angle.
		gameObject.transform.localRotation = InitialModelRotation;
		gameObject.transform.Rotate(ModelRotationAxis, CurrentDeflection);
		
	}

}
