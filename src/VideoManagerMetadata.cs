/*
 * Metadata keys level, level_name and score, numbered 0 to 2.
 */
using UnityEngine;

public enum VideoManagerMetadata : int
{
	level,
	level_name,
	score
}
