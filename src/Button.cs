/*
 * Raises Pressed with itself on each Press; with no subscribers, nothing happens.
 */
using UnityEngine;
using System;

public class Button : MonoBehaviour
{
	public event Action<Button> Pressed;

	public void Press()
	{
		if (Pressed != null) Pressed(this);
	}
}
