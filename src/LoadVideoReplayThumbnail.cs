/*
 * Sets a material's main texture to the replay thumbnail that VideoReplayManager reports, or to a
 * Resources texture when it reports an error; the handlers added in Start are removed in
 * OnDestroy.
 */
using UnityEngine;

public class LoadVideoReplayThumbnail : MonoBehaviour
{
    public Material mat;
    public string defaultTexturePath;

    private void Start()
    {
        VideoReplayManager.Instance.ThumbnailLoaded += HandleThumbnailLoaded;
        VideoReplayManager.Instance.ThumbnailError += HandleThumbnailError;
    }

    private void OnDestroy()
    {
        VideoReplayManager.Instance.ThumbnailLoaded -= HandleThumbnailLoaded;
        VideoReplayManager.Instance.ThumbnailError -= HandleThumbnailError;
    }

    private void HandleThumbnailLoaded(Texture2D obj)
    {
        Debug.Log("SETTING THUMBNAIL");
        mat.mainTexture = obj;
    }

    private void HandleThumbnailError()
    {
        // With no path set, an error leaves the material's current texture as it is.
        if (string.IsNullOrEmpty(defaultTexturePath)) return;

        mat.mainTexture = Resources.Load(defaultTexturePath) as Texture;
    }
}
