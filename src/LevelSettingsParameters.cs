/*
 * Keys for per-level settings; the only key defined is the default time limit.
 */
using UnityEngine;

public enum LevelSettingsParameters 
{
	DefaultTimeLimit
}
