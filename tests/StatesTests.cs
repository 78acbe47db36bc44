/*
 * Checks the static bookkeeping in States directly: scores against the counted cells, how a round
 * ends, the best score, saved level progress and health. Frames run only where a scene load is
 * involved.
 */
using UnityEngine;
using Xunit;

public class StatesTests : GameTest {
	static void Tiles()
	{
		for (int i = 0; i < 10; i++)
			Tile(i);
		// Counts ten cells, so 70 percent is 7; the eighth point is the first to go past it.
		States.CaclulateCell();
	}

	[Theory]
	[InlineData("Player", States.GameStates.Win)]
	[InlineData("Enemy", States.GameStates.Lose)]
	public void MoreThanSeventyPercentOfTheCellsEndsTheRound(string side, States.GameStates end)
	{
		Tiles();
		States.GameState = States.GameStates.Game;
		for (int i = 0; i < 7; i++)
			States.Score(side);
		Assert.Equal(States.GameStates.Game, States.GameState);
		States.Score(side);
		Assert.Equal(end, States.GameState);
	}

	[Fact]
	public void TimeLeftScoresTheDifferenceAndTheBestOnlyRisesAndIsSaved()
	{
		Tiles();
		States.Score("Player");
		States.Score("Player");
		States.Score("Enemy");
		// When time runs out the round is decided from both sides' scores. The expected
		// GlobalScore is 1 after the first call and -1 after the second, and BestScore keeps the
		// higher value, 1.
		States.TimeLeft();
		Assert.Equal(States.GameStates.Win, States.GameState);
		Assert.Equal(1, States.GlobalScore);
		States.Score("Enemy");
		States.TimeLeft();
		Assert.Equal(States.GameStates.Lose, States.GameState);
		Assert.Equal(-1, States.GlobalScore);
		Assert.Equal(1, States.BestScore);
		States.Save();
		// Load must read the stored value back, here overwritten with 5.
		PlayerPrefs.SetFloat("bestScore", 5);
		States.Load();
		Assert.Equal(5, States.BestScore);
	}

	[Fact]
	public void RunLevelStateReadsSavedLevelsAndAlwaysUnlocksTheFirst()
	{
		// Saved scores fill levelsScore by index, with 0 for levels never stored. levelState 1
		// unlocks a level, and the highest unlocked level, 2, is the current one; level 0 is
		// unlocked even though it is stored as 0.
		PlayerPrefs.SetInt("ScoreState 0", 3);
		PlayerPrefs.SetInt("ScoreState 2", 9);
		PlayerPrefs.SetInt("levelState 0", 0);
		PlayerPrefs.SetInt("levelState 2", 1);
		States.RunLevelState();
		Assert.Equal(new[] { 3, 0, 9, 0, 0 }, States.levelsScore);
		Assert.True(States.isLevelUnlocked(0));
		Assert.False(States.isLevelUnlocked(1));
		Assert.True(States.isLevelUnlocked(2));
		Assert.Equal(2, States.getCurrentLevel());
	}

	[Fact]
	public void HealthReadsClampedAndAtZeroLoadsSceneZero()
	{
		Scene("Loader", () => { });
		Scene("Menu", () => { });
		Application.LoadLevel(1);
		Frames(1);
		// Health is held within 0 to 100, and reaching 0 loads scene 0 on the next frame.
		States.Health = 150;
		Assert.Equal(100, States.Health);
		States.Health = -5;
		Assert.Equal(0, States.Health);
		Frames(1);
		Assert.Equal(0, Application.loadedLevel);
	}
}
