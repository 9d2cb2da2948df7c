/*
 * Checks that adding ApplicationInitialization in the menu scene, with Shop open, initialises
 * DevicePerformance before InitializedEvent fires, and arms the five-corner console gesture.
 */
using Performance;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void ApplicationInitializationInitializesPerformanceAndArmsTheDevConsoleGesture()
	{
		bool performanceReady = false;
		// The handler reads IsInitialized at the moment the event fires, so performanceReady stays
		// false if performance setup only finishes afterwards.
		ApplicationInitialization.InitializedEvent += () => performanceReady = DevicePerformance.Instance.IsInitialized;
		UnitySceneManager.LoadScene(UnitySceneManager.MenuSceneName);
		MenuWindow shop = Add<MenuWindow>("Shop");
		Add<MenuManager>("MenuManager", m => m.menus = new[] { shop }).OpenMenu("Shop");
		Add<ApplicationInitialization>("ApplicationInitialization");
		Assert.True(performanceReady);

		// The corner sequence on the 1024 x 768 screen: bottom-left, bottom-right, top-right, top-left, bottom-right.
		foreach (Vector2 tap in new[] { new Vector2(10, 10), new Vector2(1000, 10), new Vector2(1000, 700), new Vector2(10, 700), new Vector2(1000, 10) })
		{
			EngineHost.Touch(tap.x, tap.y, TouchPhase.Ended);
			EngineHost.Frame();
		}
		Assert.Equal(new[] { "Clear", "PM 1", "PM 2" }, EngineHost.Drawn.ConvertAll(d => d.Text));
	}
}
