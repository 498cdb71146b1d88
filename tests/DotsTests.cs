/*
 * Checks the dot counters, the dot itself, the objective script and the level exits. Scene.Touch
 * moves the player onto objects, and the tests read the counter text, saved prefs and the loaded
 * level or scene.
 */
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class DotsTests
{
	public DotsTests() => Host.Reset();

	/// <summary>
	/// Each counter type is paired with the name of its exit field and the number of dots it starts
	/// from.
	/// </summary>
	[Theory]
	[InlineData(typeof(PacdotsArea2), "level2Collider", 22)]
	[InlineData(typeof(pacdotsarea3), "level3Collider", 40)]
	[InlineData(typeof(CountdownmakeExitAppear), "level1Collider", 59)]
	public void EachDotTouchedLowersTheCounterAndTheExitOpensAtZero(Type counterType, string exitField, int count)
	{
		GameObject player = Scene.Body("Player", new Vector3(0, 0, -10), "Player");
		GUIText text = Scene.Text();
		GameObject exit = Scene.Body("Exit", new Vector3(0, 0, -50), trigger: true);
		exit.active = false;
		Component counter = player.AddComponent(counterType);
		// The fields are set by name through reflection, so these names must match each counter
		// type's public fields.
		counterType.GetField("coinCounterText").SetValue(counter, text);
		counterType.GetField(exitField).SetValue(counter, exit);
		EndingCondition ending = counterType == typeof(CountdownmakeExitAppear) ? player.AddComponent<EndingCondition>() : null;
		GameObject[] dots = Scene.Dots(count);
		Host.Frame();
		Assert.Equal(Color.yellow, text.material.color);
		Assert.Equal("Pac Dots Remaining: " + count, text.text);
		// Only the level one counter gets an EndingCondition, and after the first frame that
		// script is disabled.
		Assert.True(ending == null || !ending.enabled);

		Scene.Touch(player, Scene.Body("Rock", new Vector3(0, 0, -20), trigger: true));
		Assert.Equal("Pac Dots Remaining: " + count, text.text);
		// Each touch destroys the dot and lowers the shown count by one. The exit is activated
		// only when the count reaches zero.
		for (int i = 0; i < count; i++)
		{
			Assert.False(exit.active);
			Scene.Touch(player, dots[i]);
			Assert.False(dots[i]);
			Assert.Equal("Pac Dots Remaining: " + (count - 1 - i), text.text);
		}
		Assert.True(exit.active);
	}

	[Fact]
	public void ADotRemovesItselfWhenThePlayerTouchesIt()
	{
		GameObject dot = Scene.Dots(1)[0];
		dot.AddComponent<CountdownDots>();
		Scene.Touch(Scene.Body("Enemy", new Vector3(0, 0, -5), "Enemy"), dot);
		Assert.True(dot);
		Scene.Touch(Scene.Body("Player", new Vector3(0, 0, -5), "Player"), dot);
		Assert.False(dot);
	}

	[Fact]
	public void CountdownSavesLevelOneAndLoadsTheLevelMenuAtZero()
	{
		GameObject player = Scene.Body("Player", new Vector3(0, 0, -10), "Player");
		GUIText text = Scene.Text();
		player.AddComponent<Countdown>().coinCounterText = text;
		GameObject[] dots = Scene.Dots(59);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel1"));
		Assert.Equal(Color.yellow, text.material.color);
		Assert.Equal("Pac Dots Remaining: 59", text.text);
		// 58 of the 59 dots leave a count of 1 with nothing saved or loaded. The last dot saves
		// SavedLevel1 as 1 and loads the level menu.
		for (int i = 0; i < 58; i++) Scene.Touch(player, dots[i]);
		Assert.Equal("Pac Dots Remaining: 1", text.text);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel1"));
		Scene.Touch(player, dots[58]);
		Assert.Equal("levelmenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel1"));
	}

	[Fact]
	public void LevelObjectiveLoadsLevelZeroOnceNoActiveDotRemains()
	{
		new GameObject("Objective").AddComponent<Levelobjective>();
		GameObject[] dots = Scene.Dots(2);
		dots[0].AddComponent<CountdownDots>();
		Scene.Touch(Scene.Body("Player", new Vector3(0, 0, -5), "Player"), dots[0]);
		Host.Frame();
		// With one dot still active, the loaded level is still 1, not 0.
		Assert.Equal(1, Application.loadedLevel);
		// A dot that is only deactivated counts as gone, so the next frame loads level 0.
		dots[1].active = false;
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelExitsSaveTheLevelAtOnceAndLoadTheNextSceneForThePlayerOnly()
	{
		var exits = new List<(Type type, int level, string scene)>
		{
			(typeof(level3unlocker), 3, "welldone"), (typeof(exitlevel4), 4, "welldone"),
			(typeof(Demolevel6unlocker), 6, "welldone"), (typeof(level3unlockerdemo), 3, "fullgameadvert"),
		};
		// Levels 3 and 4 come from the explicit entries above. Level 30 leads to "completed1"
		// rather than "welldone".
		for (int n = 2; n <= 30; n++)
			if (n != 3 && n != 4 && n != 23)
				exits.Add((typeof(Level2unlocker).Assembly.GetType($"Level{n}unlocker"), n, n == 30 ? "completed1" : "welldone"));
		foreach ((Type type, int level, string scene) in exits)
		{
			Host.Reset();
			GameObject exit = Scene.Body("Exit", trigger: true);
			exit.AddComponent(type);
			Scene.Touch(Scene.Body("Car", new Vector3(0, 0, 5), "AI"), exit);
			// A car tagged "AI" saves and loads nothing, even after 0.2 seconds.
			Host.Run(0.2f);
			Assert.Equal(0, PlayerPrefs.GetInt("SavedLevel" + level));
			Assert.Null(Application.loadedLevelName);

			Scene.Touch(Scene.Body("Player", new Vector3(0, 0, -5), "Player"), exit);
			// The player's touch saves the level number under "SavedLevel" plus that number at
			// once. The scene loads only up to 0.1 seconds later.
			Assert.Equal(level, PlayerPrefs.GetInt("SavedLevel" + level));
			Assert.Null(Application.loadedLevelName);
			Host.Run(0.1f);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}
}
