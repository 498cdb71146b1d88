/*
 * Exercises the menu buttons, timed scenes, pause menu and cursor scripts by hovering, clicking
 * and pressing keys through Host. Each test then checks the loaded scene or level, the quit flag,
 * time scale, cursor and drawn GUI.
 */
using System;
using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests() => Host.Reset();

	/// <summary>
	/// Hovering first puts the click over the object, and the frame afterwards lets its script
	/// react.
	/// </summary>
	static void Click(GameObject button)
	{
		Host.Hover(button);
		Host.Click();
		Host.Frame();
	}

	static void Click(string text)
	{
		// Clicks one pixel inside the drawn control with this text, so GUI buttons are hit through
		// their layout rather than through an object.
		Rect r = Host.drawn.Find(d => d.text == text).rect;
		Host.Click(r.x + 1, r.y + 1);
		Host.Frame();
	}

	[Fact]
	public void MenuButtonsTurnRedUnderThePointerAndLoadTheirSceneOrQuitOnRelease()
	{
		foreach ((Type type, string scene) in new[] { (typeof(Dukeslevel1), "DukesArea1"), (typeof(br), "levelmenu"),
			(typeof(creditbutton), "credits"), (typeof(returntomain), "mainmenu") })
			foreach (bool quits in new[] { false, true })
			{
				Host.Reset();
				var button = new GameObject("Button");
				Renderer renderer = button.AddComponent<Renderer>();
				renderer.material.color = Color.green;
				dynamic script = button.AddComponent(type);
				script.isQuitButton = quits;
				Host.Hover(button);
				Host.Frame();
				Assert.Equal(Color.red, renderer.material.color);
				Host.Hover(null);
				Host.Frame();
				// Moving the pointer off turns the button white, not back to its starting green.
				Assert.Equal(Color.white, renderer.material.color);
				Host.Click();
				Host.Frame();
				Assert.Null(Application.loadedLevelName);
				Click(button);
				// A quit button quits and loads no scene. Otherwise the button's own scene loads
				// and the game keeps running.
				Assert.Equal(quits ? null : scene, Application.loadedLevelName);
				Assert.Equal(quits, Host.quit);
			}

		Host.Reset();
		var play = new GameObject("Play");
		play.AddComponent<PLAYBUTTON>();
		Click(play);
		Assert.Equal("levelmenu", Application.loadedLevelName);
		var page = new GameObject("Page");
		page.AddComponent<facebookpage>();
		Click(page);
		Assert.Equal("www.racing-fans.example/groups/000000000000000/", Host.openedUrl);
	}

	[Fact]
	public void TimedScenesLoadTheirNextSceneAfterTheirTimeAndNotSooner()
	{
		foreach ((Type type, float seconds, string scene) in new[] { (typeof(arrestedscene), 3f, "levelmenu"),
			(typeof(completedscript), 30f, "Completed2"), (typeof(creditscript), 45f, "MainMenu"), (typeof(fullgamead), 10f, "levelmenu") })
		{
			Host.Reset();
			new GameObject("Scene").AddComponent(type);
			// 0.02 seconds short of each scene's time nothing loads. The following frame crosses
			// the time and loads the next scene.
			Host.Run(seconds - 0.02f);
			Assert.Null(Application.loadedLevelName);
			Host.Frame();
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	/// <summary>
	/// Returns a freshly reset game already paused by Escape, after checking that the cursor starts
	/// hidden and no pause menu is drawn.
	/// </summary>
	static (PauseMenuScript menu, HideCursorScript hide) PausedGame()
	{
		Host.Reset();
		var game = new GameObject("Game");
		game.AddComponent<UpdateScript>();
		PauseMenuScript menu = game.AddComponent<PauseMenuScript>();
		menu.enabled = false;
		menu.logoTexture = new Texture2D { name = "Logo" };
		HideCursorScript hide = game.AddComponent<HideCursorScript>();
		game.AddComponent<resumegame>();
		Host.Frame();
		Assert.False(Screen.showCursor);
		Assert.DoesNotContain(Host.drawn, d => d.text == "Retry");
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Host.Run(0.1f);
		return (menu, hide);
	}

	[Fact]
	public void EscapePausesTheGameAndThePauseMenuRetriesGoesToTheMainMenuQuitsOrResumes()
	{
		(PauseMenuScript menu, HideCursorScript hide) = PausedGame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.enabled);
		Assert.False(hide.enabled);
		Assert.True(Screen.showCursor);
		// The 300 wide box is centred on a 1024 wide screen at (1024 - 300) / 2 = 362. The logo
		// sits 15 right and 10 down inside it, and the buttons sit 55 in, 50 pixels apart.
		Assert.Equal(new Rect(362, 50, 300, 250), Host.drawn.Find(d => d.kind == "Box").rect);
		Assert.Contains(("Label", new Rect(377, 60, 300, 68), "Logo"), Host.drawn);
		Assert.Contains(("Button", new Rect(417, 150, 180, 40), "Retry"), Host.drawn);
		Assert.Contains(("Button", new Rect(417, 200, 180, 40), "Main Menu"), Host.drawn);
		Assert.Contains(("Button", new Rect(417, 250, 180, 40), "Quit"), Host.drawn);

		// Resume restores time and swaps the menu for the cursor hider, which hides the cursor by
		// the next frame. Nothing is loaded.
		Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.enabled);
		Assert.True(hide.enabled);
		Host.Frame();
		Assert.False(Screen.showCursor);
		Assert.Null(Application.loadedLevelName);

		(menu, hide) = PausedGame();
		// Retry reloads level 1 and clears the scene, with the menu already off and the cursor
		// hider back on.
		Click("Retry");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Empty(Host.objects);
		Assert.False(menu.enabled);
		Assert.True(hide.enabled);

		PausedGame();
		Click("Main Menu");
		Assert.Equal(0, Application.loadedLevel);

		PausedGame();
		Click("Quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void HideCursorAndShowCursorHoldTimeAtNormalEveryFrame()
	{
		// Each frame these scripts set timeScale back to 1 and hide or show the cursor, even while
		// paused.
		new GameObject("Hide").AddComponent<HideCursorScript>();
		Time.timeScale = 0;
		Host.Frame();
		Assert.False(Screen.showCursor);
		Assert.Equal(1, Time.timeScale);

		Host.Reset();
		new GameObject("Show").AddComponent<ShowCursorScript>();
		Screen.showCursor = false;
		Time.timeScale = 0;
		Host.Frame();
		Assert.True(Screen.showCursor);
		Assert.Equal(1, Time.timeScale);
	}
}
