/*
 * Holds a single float, Value, and no behaviour.
 */
using UnityEngine;

public class InputControll : MonoBehaviour
{
	public float Value;
}
