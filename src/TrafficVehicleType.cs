/*
 * Fourteen serializable traffic vehicle slots, Car0 through Car13.
 */
using System;
using UnityEngine;

[Serializable]
public enum TrafficVehicleType
{
	Car0,
	Car1,
	Car2,
	Car3,
	Car4,
	Car5,
	Car6,
	Car7,
	Car8,
	Car9,
	Car10,
	Car11,
	Car12,
	Car13
}
