/*
 * Lets callers set the inherited input Value directly from a float.
 */
using UnityEngine;

public class AnalogInputHelper : InputControll
{
	public void SetValue (float value)
	{
		Value = value;
	}
}
