using UnityEngine;

public class HeliController : MonoBehaviour
{
	private static HeliController instance;

	// Found in the scene; null when there is none.
	public static HeliController Instance {
		get {
			if (instance == null)
				instance = FindObjectOfType(typeof(HeliController)) as HeliController;
			return instance;
		}
	}
}
