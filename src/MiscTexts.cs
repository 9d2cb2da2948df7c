/*
 * Holds four fixed English strings: a local notification away message, a two-line turn-back
 * warning, and a social share message with its mail title.
 */
using UnityEngine;

public static class MiscTexts
{
	public static readonly string localNotificationAwayMessage = "Some say, he lives inside your device and practices whilst you are sleeping! Come and catch out THE STIG.";
	public static readonly string levelEndZoneWarning = "YOU ARE LEAVING THE RACE TRUCK!\nTURN BACK";
	public static readonly string socialShareMessage = "I'm A Parking God! You might be too, check out this AWESOME FREE NEW Parking Simulator Game & try to beat my Score!";
	public static readonly string socialMailTitle = "I'm A Parking God!";
}
