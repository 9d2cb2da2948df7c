/*
 * Base for vehicles, with overridable auto-implemented steering sensitivity and manual reverse
 * properties.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{
	public virtual float SteeringSensitivity { get; set; }

	public virtual bool ManualReverse { get; set; }
}
