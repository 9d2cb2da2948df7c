/*
 * Relays PluginManager's thumbnail load results as its own ThumbnailLoaded and ThumbnailError
 * events, subscribing in Awake after the base singleton setup.
 */
using UnityEngine;
using System;
using BuildVersionInfo;

/// <summary>
/// Passes the PluginManager's video replay thumbnail on to the game.
/// </summary>
public class VideoReplayManager : MonoBehaviourSingleton<VideoReplayManager>
{
	public event Action<Texture2D> ThumbnailLoaded;
	public event Action ThumbnailError;

	protected override void Awake()
	{
		base.Awake();
		PluginManager.ThumbnailLoadSuccessEvent += HandleThumbnailLoadSuccess;
		PluginManager.ThumbnailLoadErrorEvent += HandleThumbnailLoadError;
	}

	/// <summary>
	/// The events are static and hold the handler's target. Without unsubscribing, a destroyed
	/// object would stay referenced and still be called.
	/// </summary>
	void OnDestroy()
	{
		PluginManager.ThumbnailLoadSuccessEvent -= HandleThumbnailLoadSuccess;
		PluginManager.ThumbnailLoadErrorEvent -= HandleThumbnailLoadError;
	}

	void HandleThumbnailLoadSuccess(Texture2D thumbnail)
	{
		if (ThumbnailLoaded != null) ThumbnailLoaded(thumbnail);
	}

	void HandleThumbnailLoadError()
	{
		if (ThumbnailError != null) ThumbnailError();
	}
}
