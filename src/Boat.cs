/*
 * Maps a vehicle's steering sensitivity and reverse mode onto the BoatController on the same
 * object, which is looked up once and cached.
 */
using UnityEngine;

public class Boat : Vehicle
{
	private BoatController boatController;
	
	public BoatController BoatController {
		get {
			if (boatController == null) {
				boatController = GetComponent<BoatController> ();
			}
			return boatController;
		}
	}

	public override float SteeringSensitivity {
		get {
			if (BoatController)
				return BoatController.steerSensivity;
			return base.SteeringSensitivity;
		}
		// The base value is stored even with no BoatController, so the getter can fall back to it.
		set {
			base.SteeringSensitivity = value;
			if (BoatController)
				boatController.steerSensivity = value;
		}
	}

	public override bool ManualReverse {
		get {
			return !BoatController.autoReverse;
		}
		set {
			BoatController.autoReverse = !value;
		}
	}
}
