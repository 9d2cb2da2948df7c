/*
 * A Vehicle with a CanDrive flag. Its Drivetrain is fetched through GetComponent on each read.
 */
using UnityEngine;

public class Car : Vehicle
{
	public bool CanDrive;

	public Drivetrain Drivetrain {
		get {
			return GetComponent<Drivetrain> ();
		}
	}
}
