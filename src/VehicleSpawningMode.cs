/*
 * Spawning chooses either a random vehicle or a specific one.
 */
using System;
using UnityEngine;

[Serializable]
public enum VehicleSpawningMode
{
	RandomVehicle,
	SpecificVehicle,
}
