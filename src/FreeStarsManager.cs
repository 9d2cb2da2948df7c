/*
 * Tracks which levels have already had their free star claimed, for each career mode and vehicle
 * pair, and saves this as one PlayerPrefs string per pair. Init builds the table for a fixed set
 * of eight pairs, sized by each mode's level count, and GetPrefs then loads saved values over it.
 * The current level's mode, vehicle and level name from GameSettings select the entry that
 * IsFreeStarAlreadyUnlockedOnThisLevel reads and FreeStarGranted sets and saves. A separate flag
 * records whether the offer was dismissed, and it is cleared whenever GameManager reports a level
 * load or restart. Listeners learn of grants and of changes in offer availability through two
 * events.
 */
using System.Collections.Generic;
using Settings;
using UnityEngine;

public class FreeStarsManager
{
    private static FreeStarsManager instance;
    /// <summary>
    /// Each value array holds one flag per level of the key's game mode, with index 0 for level 1;
    /// true means that level's free star is already claimed.
    /// </summary>
    Dictionary<CareerVehicleDependency, bool[]> consumedFreeStars;

    public event System.Action FreeStarGrantedEvent;
    public event System.Action FreeStarOfferAvailabilityChange;

    /// <summary>
    /// Set when the player hides the offer and reset to false on each level load or restart, so a
    /// dismissal lasts for one attempt at a level.
    /// </summary>
    public bool alreadyShownFreeStarOffer { get; private set; }

    public static FreeStarsManager Instance
    {
        get
        {
            if (instance == null) instance = new FreeStarsManager();
            return instance;
        }
    }

    public FreeStarsManager()
    {
        Init();
        // GameManager may not exist yet, so its level events are hooked only once it signals that
        // its instance is ready.
        GameManager.InstanceInit += GameManagerInit;
    }

    private void Init()
    {
        consumedFreeStars = new Dictionary<CareerVehicleDependency, bool[]>();

        consumedFreeStars.Add(new CareerVehicleDependency(GameMode.Career1, VehicleType.Hilux2), null);
        consumedFreeStars.Add(new CareerVehicleDependency(GameMode.Career1, VehicleType.Astra), null);
        consumedFreeStars.Add(new CareerVehicleDependency(GameMode.Career2, VehicleType.Lexus), null);
        consumedFreeStars.Add(new CareerVehicleDependency(GameMode.Career2, VehicleType.FiatCoupe2), null);
        consumedFreeStars.Add(new CareerVehicleDependency(GameMode.Career3, VehicleType.AlfaSaab), null);
        consumedFreeStars.Add(new CareerVehicleDependency(GameMode.Career3, VehicleType.FiatPanda), null);

        consumedFreeStars.Add(new CareerVehicleDependency(GameMode.Caravans, VehicleType.AstraWithCaravan), null);
        consumedFreeStars.Add(new CareerVehicleDependency(GameMode.Caravans, VehicleType.Hilux2WithCaravan), null);

        // Keys are copied to a list first because assigning through the indexer while enumerating
        // the dictionary's own Keys would invalidate the enumerator.
        List<CareerVehicleDependency> keyList = new List<CareerVehicleDependency>(consumedFreeStars.Keys);
        foreach (CareerVehicleDependency key in keyList)
        {
            bool[] tmp = new bool[LevelDataManager.Instance.GetLevelList(key.gm).Length];
            for (int i = 0; i < tmp.Length; i++) tmp[i] = true;
            consumedFreeStars[key] = tmp;
        }

        GetPrefs();
    }

    private void GameManagerInit()
    {
        GameManager.Instance.LevelLoaded += HandleLevelLoadedOrReloaded;
        GameManager.Instance.GameRestart += HandleLevelLoadedOrReloaded;
    }

    private void HandleGameFinished()
    {

    }

    private void HandleLevelLoadedOrReloaded()
    {
        alreadyShownFreeStarOffer = false;
    }

    private void GetPrefs()
    {
        List<CareerVehicleDependency> keyList = new List<CareerVehicleDependency>(consumedFreeStars.Keys);
        bool[] tmp;
        string str, cvdString;
        string[] arrayFromStr;
        foreach (CareerVehicleDependency key in keyList)
        {
            cvdString = key.ToString();
            str = PlayerPrefs.GetString(cvdString, string.Empty);
            // Arrays are sized to the current level count, so a saved string with more entries is
            // cut short and one with fewer is padded with false.
            tmp = new bool[LevelDataManager.Instance.GetLevelList(key.gm).Length];
            Debug.Log("CVD: " + key.ToString() + ", " + "arrayLength: " + tmp.Length);
            if (!string.IsNullOrEmpty(str))
            {
                // A trailing ';' yields one extra empty entry, which the loop never reads. A
                // level with no stored entry, or a non-bool entry, reads as unclaimed.
                arrayFromStr = str.Split(';');
                for (int i = 0; i < tmp.Length && i < arrayFromStr.Length; i++)
                {
                    bool.TryParse(arrayFromStr[i], out tmp[i]);
                }
            }
            else
            {
                for (int i = 0; i < tmp.Length; i++)
                {
                    tmp[i] = false;
                }
            }
            consumedFreeStars[key] = tmp;
            // Raised once per key as it loads, eight times in total.
            OnFreeStarOfferAvailabilityChange();
        }
    }

    private void SetPrefs()
    {
        //prepare string for prefs
        string str;
        foreach (KeyValuePair<CareerVehicleDependency, bool[]> item in consumedFreeStars)
        {
            str = string.Empty;
            // For a mode with three levels where only level 2 is claimed, this writes
            // "False;True;False;", keyed by the pair's ToString as GetPrefs reads it.
            for (int i = 0; i < item.Value.Length; i++) { str += item.Value[i].ToString() + ";"; }
            PlayerPrefs.SetString(item.Key.ToString(), str);
        }
    }

    public bool IsFreeStarAlreadyUnlockedOnThisLevel()
    {
        GameMode gm = Settings.GameSettings.Instance.levelSettings.GameMode;
        VehicleType vt = Settings.GameSettings.Instance.levelSettings.VehicleType;
        int levelNo;
        CareerVehicleDependency cvd = new CareerVehicleDependency(gm, vt);

        // The level number is whatever remains after removing "level" from the name: "level3"
        // gives 3, which is read at index 2. A name that cannot be parsed returns true, which
        // reports the star as already claimed.
        if (int.TryParse(Settings.GameSettings.Instance.levelSettings.LevelName.Replace("level", string.Empty), out levelNo))
        {
            // Pairs outside the fixed table are reported as not yet claimed.
            if (consumedFreeStars.ContainsKey(cvd))
            {
                return consumedFreeStars[cvd][levelNo - 1];
            }
            else
            {
                return false;
            }
        }
        else
        {
            Debug.LogError("FreeStarsManager: cannot parse level number (levelname: " + Settings.GameSettings.Instance.levelSettings.LevelName);
            return true;
        }
    }

    public void HideFreeStarsOfferButtonClicked()
    {
        alreadyShownFreeStarOffer = true;
        OnFreeStarOfferAvailabilityChange();
    }

    public void FreeStarGranted()
    {
        GameMode gm = Settings.GameSettings.Instance.levelSettings.GameMode;
        VehicleType vt = Settings.GameSettings.Instance.levelSettings.VehicleType;
        int levelNo;
        CareerVehicleDependency cvd = new CareerVehicleDependency(gm, vt);

        if (consumedFreeStars.ContainsKey(cvd))
        {
            if (int.TryParse(Settings.GameSettings.Instance.levelSettings.LevelName.Replace("level", string.Empty), out levelNo))
            {
                // Only this one flag changes before SetPrefs rewrites every pair's string.
                consumedFreeStars[cvd][levelNo - 1] = true;
                SetPrefs();
            }
            else
            {
                Debug.LogError("FreeStarsManager: cannot parse level number (levelname: " + Settings.GameSettings.Instance.levelSettings.LevelName);
            }
        }
        else
        {
            Debug.LogError("FreeStarsManager: no defined key for " + cvd.ToString());
        }

        // Both events fire even when the key or the level number was rejected above.
        OnFreeStarGranted();
        OnFreeStarOfferAvailabilityChange();
    }

    void OnFreeStarGranted()
    {
        if (FreeStarGrantedEvent != null)
            FreeStarGrantedEvent();
    }

    void OnFreeStarOfferAvailabilityChange()
    {
        if (FreeStarOfferAvailabilityChange != null)
            FreeStarOfferAvailabilityChange();
    }

    void ListDictionary()
    {
        string str = string.Empty;
        foreach (KeyValuePair<CareerVehicleDependency, bool[]> item in consumedFreeStars)
        {
            str += item.Key.ToString() + ": ";
            for (int i = 0; i < item.Value.Length; i++)
            {
                str += item.Value[i] + ";";
            }
            str += "\n";
        }
        Debug.Log(str);
    }
}
