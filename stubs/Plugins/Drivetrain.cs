// Stand-in for the car physics plug-in's Drivetrain: only the gear the scripts read.
using UnityEngine;

public class Drivetrain : MonoBehaviour
{
	public int gear;
}
