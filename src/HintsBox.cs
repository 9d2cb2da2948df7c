/*
 * Shows a hint bubble whenever the Loading menu opens. It hides the bubble in the loading scene,
 * and otherwise fills it with a hint and resizes its border to fit the text.
 */
using UnityEngine;

public class HintsBox : MonoBehaviour
{
	public Vector2 bubblePaddingSize = new Vector2(300f, 150f);
	
	public TextDisplayMode displayMode;

	public exSpriteBorder border;
	public exSpriteFont hintFont;

	int loadingScreenCounter = 0;

	CorneredElement corneredElement;
	CorneredElement CorneredElement
	{
		get
		{
			if(corneredElement == null)
			{
				corneredElement = GetComponent<CorneredElement>();
			}
			
			return corneredElement;
		}
	}

	void Awake()
	{
		MenuManager.Instance.MenuOpened += HandleMenuManagerInstanceMenuOpen;
	}

	void OnDestroy()
	{
		MenuManager.Instance.MenuOpened -= HandleMenuManagerInstanceMenuOpen;
	}

	void HandleMenuManagerInstanceMenuOpen (MenuWindow menu)
	{
		if (menu.name == "Loading")
		{
			//disable hints on Loading screen
			if (UnitySceneManager.CurrentSceneName == UnitySceneManager.LoadingSceneName)
			{
				if (gameObject.activeInHierarchy)
				{
					gameObject.SetActive (false);
				}
			}
			else
			{
				//enable hints on Loading screen
				if (!gameObject.activeInHierarchy)
				{
					gameObject.SetActive (true);
				}

				// The first Loading menu outside the menu scene reuses the hint stored in the game
				// settings; later ones, and any in the menu scene, pick a new random hint.
				if(loadingScreenCounter > 0 || UnitySceneManager.CurrentSceneName == UnitySceneManager.MenuSceneName)
				{
					ChangeHintToRandom ();
				}
				else
				{
					hintFont.text = (TextUtils.ApplyDisplayMode(HintsDataManager.Instance.GetHint(Settings.GameSettings.Instance.levelSettings.GameMode, Settings.GameSettings.Instance.CurrentHint).text, displayMode));
					
					UpdateVisuals ();
				}
				
				loadingScreenCounter++;
			}
		}
    }

	void ChangeHintToRandom()
	{
        Hint hint = HintsDataManager.Instance.GetRandomHint(Settings.GameSettings.Instance.levelSettings.GameMode);
		// Stores the index so that a later lookup by CurrentHint finds this same hint.
		Settings.GameSettings.Instance.CurrentHint = hint.index;
		
		hintFont.text = (TextUtils.ApplyDisplayMode(hint.text, displayMode));

		UpdateVisuals ();
	}

	void UpdateVisuals()
	{
		// Committing the font first makes its bounding rect match the new text; a 20 by 5 rect
		// gives a 500 by 200 border with the default padding.
		hintFont.Commit ();
		
		border.width = hintFont.boundingRect.width * 10f + bubblePaddingSize.x;
		border.height = hintFont.boundingRect.height * 10f + bubblePaddingSize.y;
		
		border.Commit ();
	}
}
