/*
 * Names an animation clip. IsDefined is false for a null or empty name.
 */
using UnityEngine;

public class GameObjectAnimation : MonoBehaviour
{
	public string clipName;

	public bool IsDefined {
		get {
			return !string.IsNullOrEmpty(clipName);
		}
	}
}
