using UnityEngine;
using System;

/// <summary>
/// Lives in the game scene, where the level and its vehicle are already in place.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static event Action InstanceInit;

	public event Action VehicleLoaded;
	public event Action LevelLoaded;
	public event Action GameRestart;

	private static GameManager instance;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
		if (InstanceInit != null) InstanceInit();
	}

	void Start()
	{
		if (VehicleLoaded != null) VehicleLoaded();
		if (LevelLoaded != null) LevelLoaded();
	}

	public void RestartGame()
	{
		if (GameRestart != null) GameRestart();
		if (VehicleLoaded != null) VehicleLoaded();
		if (LevelLoaded != null) LevelLoaded();
	}
}
