/*
 * Defines a component whose Start, OnDestroy and OnGUI callbacks do nothing.
 */
using UnityEngine;

public class PMTest2 : MonoBehaviour {

	void Start () {
	}
	
	void OnDestroy() {
		
	}
	
	void OnGUI() {
		
	}
}
