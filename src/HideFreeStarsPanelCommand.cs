/*
 * On press, runs the base button handling first, then tells the FreeStarsManager singleton about
 * the hide-offer click.
 */
using UnityEngine;

public class HideFreeStarsPanelCommand : ButtonCommand {
	
	protected override void HandlePressed (Button button)
	{
		base.HandlePressed (button);
		FreeStarsManager.Instance.HideFreeStarsOfferButtonClicked();
	}
}
