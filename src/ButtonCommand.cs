using UnityEngine;

/// <summary>
/// What a press of the Button on the same GameObject does; the Button must be there when this awakes.
/// </summary>
public class ButtonCommand : MonoBehaviour
{
	private Button button;

	void Awake()
	{
		button = GetComponent<Button>();
		button.Pressed += HandlePressed;
	}

	void OnDestroy()
	{
		button.Pressed -= HandlePressed;
	}

	protected virtual void HandlePressed(Button button)
	{
		AudioManager.Instance.Play(Sound.Button);
	}
}
