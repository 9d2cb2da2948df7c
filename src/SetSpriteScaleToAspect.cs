/*
 * On Awake, scales the sprite uniformly between scaleMin and scaleMax according to where the
 * screen aspect falls between aspectMin and aspectMax.
 */
using UnityEngine;

public class SetSpriteScaleToAspect : MonoBehaviour 
{
	public exSprite sprite;
	
	public Vector2 aspectMin;
	public Vector2 aspectMax;

	public float scaleMin;
	public float scaleMax;

	private void Awake()
	{
		float aspectInit = aspectMin.x / aspectMin.y;
		float aspectMaximum = aspectMax.x / aspectMax.y;

		float currentAspect = (float)Screen.width / (float)Screen.height;

		float aspectDiffAll = aspectMaximum - aspectInit;
		float aspectDiffCur = currentAspect - aspectInit;

		// The ratio is not clamped. With a range of 4:3 to 16:9, a 16:9 screen gives 1, and wider
		// screens extrapolate past scaleMax.
		float ratio = aspectDiffCur/aspectDiffAll;

		float scaleDiff = scaleMax - scaleMin;

		sprite.scale = Vector2.one * (scaleMin + ( scaleDiff * ratio));
	}

}
