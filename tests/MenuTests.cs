/*
 * Runs the menu and HUD scenes on the shipped settings and checks the Menu component's screens,
 * timers and level changes. The constructor registers eight scenes in index order, each with its
 * build action. Every level scene builds the same HUD over ten ground tiles. Tests load a scene
 * with Application.LoadLevel and give it two frames before reading labels; Current finds the Menu
 * that the scene made.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	static readonly string[] names = { "Loader", "Menu", "Level", "Help", "Level2", "Level3", "Level4", "Level5" };

	/// <summary>
	/// Scenes 0 to 7; each level holds ten tiles and the HUD.
	/// </summary>
	public MenuTests()
	{
		JsonTools.json = Encoding.UTF8.GetString(Settings());
		foreach (string name in names)
			Scene(name, name.StartsWith("Level") ? Hud : name == "Menu" ? MainMenu : () => { });
	}

	static void MainMenu()
	{
		new GameObject().AddComponent<Menu>().bestScore = Label();
	}

	static void Hud()
	{
		// With these ten tiles, the quest from the shipped settings reads "more than 7".
		for (int i = 0; i < 10; i++)
			Tile(i);
		var menu = new GameObject("HUD").AddComponent<Menu>();
		menu.mobScore = Label();
		menu.ggScore = Label();
		menu.neededScore = Label();
		menu.timeLeftLabel = Label();
		menu.alpha = menu.timeLeftLabel.gameObject.AddComponent<TweenAlpha>();
		menu.Win = new GameObject("Win");
		menu.Lose = new GameObject("Lose");
		menu.Win.SetActive(false);
		menu.Lose.SetActive(false);
		// 65 seconds is shown as "Time: 01:05".
		menu.timeLeft = 65;
	}

	static UILabel Label()
	{
		return new GameObject().AddComponent<UILabel>();
	}

	static Menu Current()
	{
		return Engine.objects.Select(g => g.GetComponent<Menu>()).First(m => m != null);
	}

	[Fact]
	public void MenuShowsBestScorePlaysHelpsAndAsksForBannerAfterThreeCountedLoads()
	{
		PlayerPrefs.SetFloat("bestScore", 42);
		Application.LoadLevel(1);
		Frames(2);
		Menu menu = Current();
		Assert.Equal("42", menu.bestScore.text);
		Assert.True(States.isLevelUnlocked(0));

		var log = new StringWriter();
		// Console output is captured to see whether a banner request is written.
		Console.SetOut(log);
		menu.OnClickHelp();
		Frames(1);
		Assert.Equal("Help", Application.loadedLevelName);
		// Four play clicks followed by one frame end on scene 2, Level, with the state switched to
		// Game.
		for (int i = 0; i < 4; i++)
			menu.OnClickPlay();
		Frames(1);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(States.GameStates.Game, States.GameState);
		// The first three Prev clicks write nothing containing "banner"; the fourth asks for one.
		for (int i = 0; i < 3; i++)
			menu.OnClickPrev();
		Assert.DoesNotContain("banner", log.ToString());
		menu.OnClickPrev();
		Assert.Contains("banner", log.ToString());
	}

	[Fact]
	public void HudCountsDownShowsScoresAndQuestAndFlashesUnderTenSeconds()
	{
		States.GameState = States.GameStates.Game;
		Application.LoadLevel(2);
		Frames(2);
		Menu menu = Current();
		Assert.Equal("Time: 01:05", menu.timeLeftLabel.text);
		Assert.Equal("Paint more than 7 tiles green", menu.neededScore.text);
		// One point for the player shows as ggScore 1, while mobScore stays 0.
		States.Score("Player");
		Seconds(1);
		Assert.Equal("Time: 01:04", menu.timeLeftLabel.text);
		Assert.Equal("1", menu.ggScore.text);
		Assert.Equal("0", menu.mobScore.text);
		Assert.False(menu.alpha.enabled);
		Assert.Equal(1, menu.timeLeftLabel.alpha);

		// At 9.5 s, under ten seconds, ten frames are enough for the alpha tween to start and
		// lower the label's alpha.
		menu.timeLeft = 9.5f;
		Frames(10);
		Assert.True(menu.alpha.enabled);
		Assert.True(menu.timeLeftLabel.alpha < 1);
	}

	/// <summary>
	/// Pairs of loaded and expected next scene: Level 2 goes to Level2 at 4, skipping Help at 3; 4
	/// goes to 5; the last level at 7 returns to the menu at 1.
	/// </summary>
	[Theory]
	[InlineData(2, 4)]
	[InlineData(4, 5)]
	[InlineData(7, 1)]
	public void WonRoundShowsWinAndATapLoadsTheNextLevel(int level, int next)
	{
		States.GameState = States.GameStates.Game;
		Application.LoadLevel(level);
		Frames(2);
		States.Score("Player");
		Current().timeLeft = 0;
		Frames(2);
		Assert.Equal(States.GameStates.Win, States.GameState);
		Assert.True(Current().Win.activeSelf);
		Current().OnClickWinDeath();
		// Ten frames give the delayed load time to run.
		Seconds(0.2f);
		Assert.Equal(next, Application.loadedLevel);
	}

	[Fact]
	public void LostRoundShowsLoseAndATapLoadsTheMenuAsEscapeDoes()
	{
		States.GameState = States.GameStates.Game;
		Application.LoadLevel(2);
		Frames(2);
		States.Score("Enemy");
		Current().timeLeft = 0;
		Frames(2);
		Assert.True(Current().Lose.activeSelf);
		Current().OnClickWinDeath();
		Seconds(0.2f);
		Assert.Equal(1, Application.loadedLevel);

		Application.LoadLevel(4);
		Frames(2);
		// Escape during a level returns to the menu, scene 1, within one frame.
		Input.pressed.Add("Escape");
		Frames(1);
		Assert.Equal(1, Application.loadedLevel);
	}
}
