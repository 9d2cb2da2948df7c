/*
 * Contract for one video ad source: check availability, cache, show a video for coins, and report
 * success with an int, failure, or cancel.
 */
using UnityEngine;

public interface IVideoAds
{
	event PMActionInt VideoWatchedWithSuccessEvent;
	event PMAction FailWhileWathchingVideoEvent;
	event PMAction VideoWatchingCaneceledEvent;
	
	PMVideoAvailability Availability { get; }
	
	bool IsVideoAvailable();
	void CacheVideo();
	void ShowVideoForCoin();
	
	bool IsVideoEnable { get; set; }
}
