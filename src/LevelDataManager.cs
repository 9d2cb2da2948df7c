using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The levels of each game mode, read from the resource Levels/LevelList, one
/// "Mode=level1,level2,..." line per mode.
/// </summary>
public class LevelDataManager
{
	private Dictionary<GameMode, string[]> levelLists = new Dictionary<GameMode, string[]>();

	private static LevelDataManager instance;

	public static LevelDataManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LevelDataManager();
			}
			return instance;
		}
	}

	private LevelDataManager()
	{
		TextAsset levelList = Resources.Load("Levels/LevelList") as TextAsset;

		foreach (string line in levelList.text.Split('\n'))
		{
			string[] pair = line.Trim().Split('=');
			if (pair.Length == 2)
			{
				levelLists[(GameMode)Enum.Parse(typeof(GameMode), pair[0])] = pair[1].Split(',');
			}
		}
	}

	public string[] GetLevelList(GameMode gameMode)
	{
		return levelLists[gameMode];
	}
}
