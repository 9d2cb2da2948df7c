/*
 * Loads build info once in Awake through BuildInfoDataManager and, if any came back, draws its
 * text as a label along the bottom edge of the screen on every OnGUI pass.
 */
using UnityEngine;

namespace BuildVersionInfo
{
	public class BuildVersionGUI  : MonoBehaviour 
    {
        private BuildInfoDefinition buildData;
        private string buildInfoString;
        private Rect labelPlacement;
        
        private int fontSize = 20;

        private void Awake()
        {
            buildData = BuildInfoDataManager.LoadBuildInfo();
            if (buildData != null)
            {
                buildInfoString = buildData.ToString();
                // The label is fontSize pixels tall and sits that far above the bottom edge, using
                // the screen size at Awake.
                labelPlacement = new Rect(0, Screen.height-fontSize, Screen.width, fontSize);
            }
        }

        private void OnGUI()
        {
            // Stays unset when loading returned null, so nothing is drawn.
            if (!string.IsNullOrEmpty(buildInfoString))
                GUI.Label(labelPlacement, buildInfoString);
        }
    }
}
