/*
 * Plays landing gear show and hide clips on one scene Animation component, reached through a
 * static instance that is looked up lazily. Start marks the gear as shown, and the static state
 * then blocks repeated requests for the same state.
 */
using UnityEngine;
public class LandingGearAnimation : MonoBehaviour {
	private static LandingGearAnimation instance;
	public Animation LandingGearAnim;
	public static LandingGearState landingGearState;
	public static LandingGearAnimation Instance
	{
		get
		{
			if (instance == null) 
			{
				// The scene is searched only while nothing is cached, so the result is null if no
				// such component exists.
				instance = FindObjectOfType(typeof( LandingGearAnimation)) as LandingGearAnimation;
			}
			return instance;
		}
	}
	private void Start()
	{
		landingGearState = LandingGearState.isShow;
	}
	public static void ShowHideLandingGear(LandingGearState animationLandingGear)
	{
		Instance.showHideLandingGear(animationLandingGear);
	}
	void showHideLandingGear(LandingGearState animationLandingGear)
	{
		// Asking for the current state returns early, so no clip is replayed.
		if (animationLandingGear == landingGearState)
		{
			return;
		}
		landingGearState = animationLandingGear;
		switch(animationLandingGear)
		{
		case LandingGearState.isShow:
			switch (LandingGearAnim.name)
			{
			case "ConcordAnims":
				LandingGearAnim.Play("GearShow");
				
		break;
			}
			// ShowGear plays only when a GameManager instance exists, while HideGear always plays.
			if(GameManager.Instance)
				LandingGearAnim.Play("ShowGear");
			break;
		case LandingGearState.isHide:
			switch (LandingGearAnim.name)
			{
			case "ConcordAnims":
				LandingGearAnim.Play("GearHide");
			break;
			}
			LandingGearAnim.Play("HideGear");
			break;
		}
	}
	public void ConcordAnim_dziub1()
	{
		LandingGearAnim.Play("dziub1");
	}
	public void ConcordAnim_dziub2()
	{
		LandingGearAnim.Play("dziub2");
	}
}
