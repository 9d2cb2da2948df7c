/*
 * Keeps the most recently awakened FlyScript in Instance, plus a shared useJoy flag.
 */
using UnityEngine;

public class FlyScript : MonoBehaviour
{
	public static FlyScript Instance { get; private set; }
	public static bool useJoy;

	void Awake()
	{
		Instance = this;
	}
}
