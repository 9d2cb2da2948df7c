/*
 * Opens a hidden developer button panel after a run of taps on screen corners, then runs debug
 * commands from it. Scene load events set whether the menu scene is active. Update passes each
 * ended first touch on the Shop menu to ProcessTouch, which walks through the rects built by Init
 * and raises the panel flag when the last one is hit. OnGUI draws the buttons, and any click runs
 * its command and closes the panel. Init must run before any touch is processed, because
 * screenRects stays null until then.
 */
using UnityEngine;
using System;
using System.IO;
using BuildVersionInfo;

public class DevGUITools : MonoBehaviourSingleton<DevGUITools>
{
    private bool isCorrectScene;
    private bool disableDevConfig;
    private bool isConsoleOpen;

    /// <summary>
    /// Index into screenRects of the next rect the tap sequence expects.
    /// </summary>
    private int lastTouchID;
    private Rect[] screenRects;

    private readonly string testConfigNameAppendix = "_Test";
    private readonly string localParameterUrlKey = "xmlUrl";
    private readonly string[] promptButtonsPM = new string[] { "PM 1", "PM 2" };
    private readonly string[] promptButtons = new string[] { "Clear" };
    private readonly string allowedMenuName = "Shop";
    /// <summary>
    /// Built once when the component is created, so each button is one eighth of the screen size at
    /// that moment.
    /// </summary>
    private readonly GUILayoutOption[] buttonOptions = new GUILayoutOption[] { GUILayout.Width(Screen.width / 8f), GUILayout.Height(Screen.height / 8f) };

    private void Awake()
    {
        // Sets the flag from the scene that is already loaded, because the event only reports
        // later loads.
        HandleLoadSceneFinished(UnitySceneManager.CurrentSceneName);

        UnitySceneManager.LoadSceneFinished += HandleLoadSceneFinished;
    }

    private void OnDestroy()
    {
        UnitySceneManager.LoadSceneFinished -= HandleLoadSceneFinished;
    }

    private void HandleLoadSceneFinished(string obj)
    {
        isCorrectScene = (obj == UnitySceneManager.MenuSceneName);
    }

    private void Update()
    {
        // Only the end of the first touch counts, and only while the menu scene is loaded and its
        // current menu is named Shop.
        if (!disableDevConfig && isCorrectScene && MenuManager.Instance != null && MenuManager.Instance.CurrentMenu != null && 
            MenuManager.Instance.CurrentMenu.name == allowedMenuName && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended) 
        {
            ProcessTouch(Input.touches[0].position);
        }
    }

    private void OnGUI()
    {
        if (isConsoleOpen)
        {
            for (int i = 0; i < promptButtons.Length; i++)
            { 
                ButtonView(i, promptButtons, ButtonAction);
            }

            for (int i = 0; i < promptButtonsPM.Length; i++)
            {
                ButtonView(i, promptButtonsPM, PMButtonAction);
            }
        }
    }

    private void ButtonView(int button, string[] buttons, Action<int> buttonAction)
    {
        if (GUILayout.Button(buttons[button], buttonOptions))
        {
            buttonAction(button);
            // Any click closes the panel, so the whole corner sequence is needed to open it again.
            isConsoleOpen = false;
        }
    }

    public void Init()
    {
        disableDevConfig = PluginManagerUtil.GetRemoteParamBool(RemoteParamName.DISABLE_CONFIG_GESTURE);

        if (disableDevConfig)
        {
            // A disabled component gets no Update or OnGUI calls, so both the gesture and the
            // panel are off.
            enabled = false;
        }
        else
        {
            enabled = true;
        }

        // Both sides are a quarter of the screen width, so each rect is a square; on a screen 1080
        // wide they are 270 by 270.
        float height = Screen.width / 4f;
        float width = Screen.width / 4f;
        
        // Five rects in order: the corner at x and y zero, the corner at full x, the corner at
        // full x and y, the corner at full y, then the full-x corner again.
        screenRects = new Rect[]
        {
            new Rect(0,0,width,height),

            new Rect(Screen.width - width,0,width,height),
            new Rect(Screen.width - width,Screen.height - height,width,height),
            new Rect(0,Screen.height - height,width,height),
            new Rect(Screen.width - width,0,width,height),
        };
    }

    private void ProcessTouch(Vector2 touchPosition)
    {
        // A tap inside the expected rect advances the index; taps matching rects 0 to 3 bring
        // lastTouchID to 4, and a fifth tap in rect 4 opens the panel and restarts.
        if (lastTouchID < screenRects.Length && screenRects[lastTouchID].Contains(touchPosition))
        {
            if (lastTouchID == screenRects.Length - 1)
            {
                OpenDevPrompt();
                lastTouchID = 0;
            }
            else
            {
                lastTouchID++;
            }
        }
        else
        {
            // Any miss restarts at rect 0, and the missed tap does not count as a first step even
            // when it lies in rect 0.
            if (lastTouchID != 0)
            {
                lastTouchID = 0;
            }
        }
    }

    private void OpenDevPrompt()
    {
        Debug.Log("OPEN CONSOLE");
        isConsoleOpen = true;
    }

    private void ButtonAction(int value)
    {
        if (value == 0)
        {
            Debug.Log("DEV CMD CLEARING");
            // Wipes all PlayerPrefs, then recursively deletes every subfolder of the data path;
            // folder names are appended straight onto FileUtils.DataPath.
            PlayerPrefs.DeleteAll();

            if (Directory.Exists(FileUtils.DataPath))
            {
                string[] languageFolders = FileUtils.GetFolderNames(FileUtils.DataPath);

                for (int i = 0; i < languageFolders.Length; i++)
                {
                    Directory.Delete(FileUtils.DataPath + languageFolders[i], true);
                }
            }
        }
    }

    private void PMButtonAction(int value)
    {
        if (value == 0)
        {
            Debug.Log("DEV CMD REFRESHING CONFIG");
            PluginManager.RefreshConfig();
        }
        else if (value == 1)
        {
            Debug.Log("DEV CMD REFRESHING TEST CONFIG: " + testConfigNameAppendix);
            // The test config address is the local xmlUrl parameter with _Test appended.
            PluginManager.RefreshConfig(PluginManager.GetLocalParameter(localParameterUrlKey) + testConfigNameAppendix);
        }
    }        
}
