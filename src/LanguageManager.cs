using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The game's texts, read on first use of the class from the resource Languages/English, one
/// "Key=Text" line per TextEnum key.
/// </summary>
public class LanguageManager
{
	public static Dictionary<TextEnum, string> wordsDictionary;

	private static LanguageManager instance;

	public static LanguageManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LanguageManager();
			}
			return instance;
		}
	}

	static LanguageManager()
	{
		wordsDictionary = new Dictionary<TextEnum, string>();
		TextAsset language = Resources.Load("Languages/English") as TextAsset;

		foreach (string line in language.text.Split('\n'))
		{
			string[] pair = line.TrimEnd('\r').Split(new char[] { '=' }, 2);
			if (pair.Length == 2 && Enum.IsDefined(typeof(TextEnum), pair[0]))
			{
				wordsDictionary[(TextEnum)Enum.Parse(typeof(TextEnum), pair[0])] = pair[1];
			}
		}
	}

	/// <summary>
	/// A key without a text gives the key's name.
	/// </summary>
	public string GetLocalizedText(TextEnum key)
	{
		string text;
		return wordsDictionary.TryGetValue(key, out text) ? text : key.ToString();
	}
}
