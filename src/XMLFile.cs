/*
 * Names three plugin-manager XML files, for iOS, Android and Amazon.
 */
using UnityEngine;

public enum XMLFile
{
	iospluginmanager,
	androidpluginmanager,
	amazonpluginmanager
}
