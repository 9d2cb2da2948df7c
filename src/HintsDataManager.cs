/*
 * Holds hint texts per game mode and loads them once, when the lazily created singleton is first
 * accessed. LoadAllHints reads a default set and one set per GameMode value, then appends the
 * default hints to each mode's own set. Modes without their own set stay out of the dictionary, so
 * lookups for them fall back to the default set. Lookups return Hint.ErrorHint when no set is
 * available or the index is past the end of the set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class HintsDataManager
{
	private readonly string resourcePath = "Hints/";
	private readonly string resourceFolder = "Assets/Resources/";
	private readonly string resourceExtension = ".txt";

	private readonly string defaultHintsFileName = "default";
    private readonly string hintsFileAppendix = "Hints";
	
	private Dictionary<GameMode, string[]> hintsModeData;
	private string[] defaultHintsData;
	
	private static HintsDataManager instance;

	private HintsDataManager()
	{
		LoadAllHints();
	}
	
	public static HintsDataManager Instance
	{
		get
		{ 
			// Created on first access, so all hint loading happens during that first call.
			if (instance == null)
			{
				instance = new HintsDataManager();
			}
				
			return instance;
		}
	}

    public Hint GetRandomHint()
    {
        return GetRandomHint(defaultHintsData);
    }

    public Hint GetRandomHint(GameMode gameMode)
	{
		string[] hints;
		if(hintsModeData.TryGetValue(gameMode, out hints))
		{
            return GetRandomHint(hints);
		}
		else
		{
            return GetRandomHint(defaultHintsData);
		}
	}

    private Hint GetRandomHint(string[] hints)
    {
        if (hints != null && hints.Length > 0)
        {
            // The upper bound is exclusive, so the index falls between 0 and Length minus 1.
            int hintArrayIndex = UnityEngine.Random.Range(0, hints.Length);
            return GetHint(hints, hintArrayIndex);
        }
        else
        {
            return Hint.ErrorHint;
        }
    }

    public Hint GetHint(string[] hints, int hintIndex)
    {
        if (hints != null && hints.Length > 0 && hints.Length > hintIndex)
        {
            // The index refers to the merged array, so with twelve own hints and twelve defaults,
            // indexes 12 to 23 return default texts.
            return new Hint(hintIndex, hints[hintIndex]);
        }
        else
        {
            return Hint.ErrorHint;
        }
    }
    
	public Hint GetHint(GameMode gameMode, int hintIndex)
	{
		string[] hints;
		if(hintsModeData.TryGetValue(gameMode, out hints))
		{
            return GetHint(hints, hintIndex);
		}
		else
		{
			return GetHint(defaultHintsData, hintIndex);
		}
	}

	public void SaveHintsFile(string[] hints)
	{
		string dataFileString = Serializer.SerializeXML (hints);
		// Writes XML to Assets/Resources/Hints/defaultHints.txt under the current directory, using
		// the name parts joined in GetFileSavePath.
		File.WriteAllText (GetFileSavePath (defaultHintsFileName), dataFileString);
	}

	private void LoadAllHints()
	{
		hintsModeData = new Dictionary<GameMode, string[]>();

		//important to load default Hints firstly!
		defaultHintsData = LoadHintSet(defaultHintsFileName);

		GameMode[] gameModes = (GameMode[])Enum.GetValues (typeof(GameMode));

		foreach (var item in gameModes)
		{

			string[] hints = LoadHintSet(item.ToString());
			
			//no hints for item GameMode and no default hints
			if(hints == null && defaultHintsData == null)
			{
				continue;
			}
			//hints defined for item GameMode but no default hints
			else if(defaultHintsData == null)
			{
				hintsModeData [item] = hints;
			}
			//hints defined for item GameMode and default hints defined
			else if(hints != null)
			{
				// The mode's own hints come first and the defaults follow, so twelve plus twelve
				// gives a 24-entry array.
				int hintsLength = hints.Length;
				Array.Resize(ref hints, hintsLength + defaultHintsData.Length);
				Array.Copy(defaultHintsData, 0, hints, hintsLength, defaultHintsData.Length);
				
				hintsModeData [item] = hints;
			}
		}
	}
	
	private string[] LoadHintSet(string fileName)
	{
        // Reads 12 consecutive words starting at LoadingHints_01. If any one is missing, the whole set is
        // null, never a partial array.
        const int HintsCount = 12;

        // Entry i is the word stored under TextEnum.LoadingHints_01 plus i in
        // LanguageManager.wordsDictionary.
        string[] hints = new string[HintsCount];

        for (int i = 0; i < HintsCount; i++)
        {
            if (LanguageManager.wordsDictionary.ContainsKey((TextEnum)((int)TextEnum.LoadingHints_01 + i)))
            {
                hints[i] = LanguageManager.wordsDictionary[(TextEnum)((int)TextEnum.LoadingHints_01 + i)];
            }
            else
            {
                Debug.Log("Hints Error");
                return null;
            }
        }

        return hints;
	}
	
	private string GetFileSavePath(string fileName)
	{
        return FileUtils.CurrentDirectory + resourceFolder + resourcePath + fileName + hintsFileAppendix + resourceExtension;
	}
}
