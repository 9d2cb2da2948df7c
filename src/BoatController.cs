/*
 * Holds a boat's steering sensitivity and auto-reverse flag, with no behaviour.
 */
using UnityEngine;

public class BoatController : MonoBehaviour
{
	public float steerSensivity;
	public bool autoReverse;
}
