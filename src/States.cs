/*
 * Static game-wide state: per-round player and enemy counters decide Win or Lose, the round result
 * feeds the global and best score, and level unlocks and scores live in lists that RunLevelState
 * must build from PlayerPrefs before any level query or SaveLevelsScore.
 */
using UnityEngine;
using System.Collections.Generic;

public static class States
{
	public enum GameStates
	{
		Menu,
		Game,
		Win,
		Lose
	}

	static float score;
    static int health;
	static float bestScore = 0.0f;
	static int countOfColoredCell;
	static int mobsScore;
	static int ggScore;
	public static readonly int levelCount = 5; 
	static List<bool> levelState = new List<bool>();
	
	public static List<int> levelsScore;
	
	public static GameStates GameState = GameStates.Menu;

	public static void SaveLevelsScore(){
		for(int i = 0; i<levelCount; i++)
		{
			PlayerPrefs.SetInt("ScoreState " + (i),levelsScore[i]);
		}
	}
	
	public static int MobScore {
		get{return mobsScore;}
	}
	
	public static int GGScore{
		get{ return ggScore;}
	}
	
	
	public static void CaclulateCell()
	{
		GameObject [] cells = GameObject.FindGameObjectsWithTag("ground");
		countOfColoredCell = cells.Length;
		
	}
	
	public static float neededScore(){
		
		// 70% of the ground cells, rounded: 10 cells give 7, so a side needs 8 points to end the
		// round.
		return Mathf.Round((countOfColoredCell) * 0.7f);
	}
	
	
	public static void Score(string tag)
	{
		if(tag == "Player")
		{
			ggScore++;
		}
		
		if (tag == "Enemy") {
			mobsScore++;
		}
		
			
		// TimeLeft zeroes both counters, so the Lose check below cannot also fire in the same
		// call; TimeLeft also picks the winner itself.
		if (ggScore > neededScore()) {
		
			Debug.Log("called needed score");
			GameState =  GameStates.Win; 
			TimeLeft();
		}
		
		if (mobsScore > neededScore()) {
			
			GameState = GameStates.Lose;
			TimeLeft();
		}
		

	}
	
	public static void TimeLeft()
	{
		// A tie counts as a loss; GlobalScore gets the difference, which can be negative.
		if(ggScore > mobsScore)
		{
			GameState =  GameStates.Win; 
		}else
		{
			GameState = GameStates.Lose; 
		}
		GlobalScore = ggScore - mobsScore;
		mobsScore = 0;
		ggScore = 0;
	}
	
public	static void RunLevelState(){
		
		levelsScore = new List<int>();
		if(levelState.Count != 0)
		{
			levelState.Clear();
		}
		
		for(int i = 0; i < levelCount; i++)
		{
			
			// Saved data is detected through index 0 only; any other missing key reads as 0.
			if(PlayerPrefs.HasKey("ScoreState 0"))
			{
				levelsScore.Add( PlayerPrefs.GetInt("ScoreState " + (i)));
			} else
			{
				levelsScore.Add(0);
			}
			
			
			if(PlayerPrefs.HasKey("levelState 0"))
			{
					if (PlayerPrefs.GetInt("levelState " + (i)) == 1)
					{
						levelState.Add(true);
					} else
					{
						levelState.Add(false);
					}
			} else
			{
				levelState.Add(false);
			}
			
		} 
		
		// Level 0 is always unlocked.
		levelState[0] = true;
	}
	
	public static bool isLevelUnlocked(int level)
	{
		return levelState[level];
	}
	
	public static bool getLevelState(int index) {
		return levelState[index];
	}

	public static void setLevelState(int index, bool state) {
		levelState[index] = state;
	}

	public static int getLevelCount() {
		return levelState.Count;
	}
	
	/// <summary>
	/// Returns the highest unlocked index: [T,T,F,T,F] gives 3.
	/// </summary>
	public static int getCurrentLevel()
	{
		int _level = 0;

		for (int i = 0; i < levelState.Count; i++)
		{
			if (levelState[i])
			{
				_level = i;
			}
		}

		return _level;
	}
	
	public static int Health {
		get {
			// Reads are clamped to 0..100, but the stored value is raw; setting 0 or less reloads
			// scene 0.
			return Mathf.Clamp(health, 0, 100);
		}
		
		set  {
			health = value;
			if (health <= 0) {
				Application.LoadLevel(0);
			}
		}
	}
	
	public static float GlobalScore{
		get{
			return score;
		}
		set{
			score = value;
			
			if(score > bestScore){
				bestScore = score;
			}
		}
	}
	
	public static float BestScore{
		get{ return bestScore;}
	}
	
	public static void Load() {
		if (PlayerPrefs.HasKey("bestScore")) {
			bestScore = PlayerPrefs.GetFloat ("bestScore");
		} else {
			// With no saved best yet, the current score becomes the best.
			bestScore = GlobalScore;
        }
	}
	
	public static void Save() {
        PlayerPrefs.SetFloat("bestScore", bestScore);
	}
}
