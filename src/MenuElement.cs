/*
 * Holds a menu element's animation and bounds components. Awake fills in any that were left
 * unassigned from the same GameObject. The animation counts as playable only when it is present
 * and defined.
 */
using UnityEngine;

public class MenuElement : MonoBehaviour {
	
	public GameObjectAnimation gameObjectAnimation;
	public BoundsObject boundsObject;
	
	public bool IsAnimationPlayable
	{
		get
		{
			return gameObjectAnimation != null && gameObjectAnimation.IsDefined;
		}
	}
	
	protected virtual void Awake()
	{
		if(gameObjectAnimation == null)
		{
			gameObjectAnimation = gameObject.GetComponent<GameObjectAnimation>();
		}
		
		if(boundsObject == null)
		{
			boundsObject = gameObject.GetComponent<BoundsObject>();
		}
	}
}
