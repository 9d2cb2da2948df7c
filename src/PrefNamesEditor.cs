/*
 * Preference key names used by the editor; GameSettings is the only one.
 */
using UnityEngine;

public enum PrefNamesEditor
{
	GameSettings
}
