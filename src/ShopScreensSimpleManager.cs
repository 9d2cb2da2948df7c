/*
 * Shows exactly one of the assigned shop screens at a time, starting with defaultIndex and
 * switching through EnableShopScreen.
 */
using UnityEngine;

public class ShopScreensSimpleManager : MonoBehaviour {

	public GameObject[] screensArray;

	public int defaultIndex;
	int currentIndex = -1;

	// Use this for initialization
	void Start () {
		for(int i=0; i < screensArray.Length; i++) {
			screensArray[i].SetActive(false);
		}

		currentIndex = defaultIndex;
		screensArray[defaultIndex].SetActive(true);
	}
	
	public void EnableShopScreen(int index)
	{
		// Reselecting the visible screen does nothing.
		if (index == currentIndex)
		{
			return;
		}

		screensArray[currentIndex].SetActive(false);
		screensArray[index].SetActive(true);

		currentIndex = index;
		
	}
}
