/*
 * Enumerates the kinds of XML value, with other as the catch-all at the end.
 */
using UnityEngine;

public enum PMXmlValueType
{
	standard,
	aidem_prompt,
	sequence,
	more_games,
	other
}
