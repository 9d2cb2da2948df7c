/*
 * Vehicle models numbered 115 to 124, so the default value 0 matches no member.
 */
using System;
using UnityEngine;

[Serializable]
public enum VehicleType
{
	FiatCoupe = 115,
	Hilux 		= 116,
	FiatCoupe2 	= 117,
	FiatPanda 	= 118,
	Lexus 		= 119,
	
	Astra 		= 120,
	Hilux2 		= 121,
	
	AlfaSaab 	= 122,
	
	AstraWithCaravan 	= 123,
	Hilux2WithCaravan 	= 124
}
