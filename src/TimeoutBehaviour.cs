/*
 * Action on timeout, either DoNothing or EndGame.
 */
using UnityEngine;

public enum TimeoutBehaviour
{
	DoNothing,
	EndGame
}
