/*
 * Keeps its game object alive across scene loads, starting in Awake.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
}
