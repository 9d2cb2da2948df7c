using UnityEngine;

public class DynamicDpad : MonoBehaviour
{
	// Screen pixels, origin bottom-left, as touch positions are.
	public Rect screenArea;

	public Vector2 Axes { get; private set; }

	public bool HasNonZeroInput {
		get {
			return Axes != Vector2.zero;
		}
	}

	/// <summary>
	/// The first touch inside the area gives each axis as its offset from the centre over half the
	/// size, clamped to -1..1; without one the axes are zero.
	/// </summary>
	void Update()
	{
		Axes = Vector2.zero;
		for (int i = 0; i < Input.touchCount; i++) {
			Vector2 position = Input.touches[i].position;
			if (screenArea.Contains(position)) {
				Axes = new Vector2(Mathf.Clamp((position.x - screenArea.center.x) * 2f / screenArea.width, -1f, 1f),
					Mathf.Clamp((position.y - screenArea.center.y) * 2f / screenArea.height, -1f, 1f));
				break;
			}
		}
	}
}
