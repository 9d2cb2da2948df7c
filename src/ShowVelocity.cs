/*
 * Each frame, writes the rigidbody's velocity, its magnitude times 3.6, and its angular velocity,
 * uppercased, into a sprite font.
 */
using UnityEngine;

public class ShowVelocity : MonoBehaviour
{
	public exSpriteFont font;
	
	// Update is called once per frame
	void Update ()
	{
		if(font != null)
		{
			font.text = ("v = " + rigidbody.velocity + "\n" +
				" vmag = " + (rigidbody.velocity.magnitude*3.6f).ToString("F2") + "\n" +
				"ang=" + rigidbody.angularVelocity.ToString("F2")).ToUpper();
		}
	}
}
