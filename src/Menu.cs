/*
 * Drives the menus and the in-level HUD through the shared States game state. Scene 1 shows the
 * best score, and other scenes count cells in Start. In scenes from 2 up, except 3, Update shows
 * both scores, a countdown, and the Win or Lose panel. After a result, a button press handled in
 * ChooseGameState advances to the next scene or returns to scene 1. Every load goes through
 * LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {

	public UISprite[] sprites;
	public TweenAlpha alpha;
	public UILabel mobScore;
	public UILabel ggScore;
	public UILabel timeLeftLabel;
	private int min;
	private int sec;
	public float timeLeft;
	public GameObject Win;
	public GameObject Lose;
	private bool coroutineIsRunning;
	public UILabel bestScore;
	public UILabel neededScore;
	/// <summary>
	/// Static, so the count survives scene loads for the life of the app.
	/// </summary>
	private static int turns = 0;
		

	void OnEnable()
	{
		States.Load();
	}

	void OnDisable()
	{
		States.Save();
	}
		
	string FormatTime()
	{
		// Pads each part to two digits, so min 3 and sec 7 give "Time: 03:07".
		string res;

		if(min < 10)
			res = "0" + min.ToString() + ":";
		else
			res = min.ToString() + ":";

		if(sec < 10)
			res = res + "0" + sec.ToString();
		else
			res = res + sec.ToString();

		return "Time: " + res;
	}

	public void OnClickPlay()
	{	
		// Play starts a round.
		States.GameState = States.GameStates.Game;
		LoadLevel(2);
	}

	public bool isPressed;

	IEnumerator ChooseGameState(States.GameStates state)
	{
		coroutineIsRunning = true;
		// The coroutineIsRunning flag keeps Update from starting a new copy every frame while this
		// delay runs.
		yield return new WaitForSeconds(0.1f);
		if(isPressed)
		{
			if(state == States.GameStates.Menu)
				LoadLevel(1);
			if(States.GameState == States.GameStates.Win)
			{
				Debug.Log("called me winner, my digless pal");
				States.GameState = States.GameStates.Game;
				// Scenes below 7 advance: one named "Level" jumps two, any other jumps one, so
				// scene 4 leads to 5. From scene 7 up, the game goes back to scene 1.
				if(Application.loadedLevel < 7)
				{
					if(Application.loadedLevelName == "Level")
						LoadLevel(Application.loadedLevel+2);
					else
						LoadLevel(Application.loadedLevel+1);
				}
				else
					LoadLevel(1);
					States.GameState = state;
			}

		}
		coroutineIsRunning = false;
	}


	private void LoadLevel(int level)
	{
		// Loads of scenes 2 and 3 are not counted. Once more than three counted loads have
		// occurred, every later load tries to show a banner.
		if(level != 3 && level != 2)
			turns++;

		print ("turns =" + turns);
		if (turns > 3) {
			print ("Show banner");
			OSHookBridge.TryToShowBanner();		
		}
		
		Application.LoadLevel(level);
	}

	public void OnClickHelp()
	{
		Application.LoadLevel("Help");
	}

	public void OnClickPrev()
	{
		LoadLevel(1);
	}

	void Start()
	{
		if(Application.loadedLevel == 1)
		{
			States.RunLevelState();
			bestScore.text = bestScore.text + States.BestScore;
		}
		else
			// A level's HUD counts its tiles, which sets the score a side needs.
			States.CaclulateCell();
	}
	

	public void OnClickWinDeath()
	{
		isPressed = true;
	}


	void Update () {

		if(Application.loadedLevel >= 2 && Application.loadedLevel != 3)
		{
			if(States.GameState == States.GameStates.Win)
			{
				Win.SetActive(true);

				if(!coroutineIsRunning)	
					StartCoroutine(ChooseGameState(States.GameStates.Game));
			}
				
			else if(States.GameState == States.GameStates.Lose)
			{
				Lose.SetActive(true);
				if(!coroutineIsRunning)
					StartCoroutine(ChooseGameState(States.GameStates.Menu));

			}
			else if(States.GameState == States.GameStates.Game)
			{

				mobScore.text = string.Empty + States.MobScore;
				ggScore.text = string.Empty + States.GGScore;	

				//Задача первних выдается на определенное количество очков

				min = (int)timeLeft/60;
				sec = (int)timeLeft%60;

				timeLeftLabel.text = FormatTime();
				
				// Если время закончилось, то проверяет прошел ли игрок первнь
				if(timeLeft > 0)
					timeLeft -= Time.deltaTime;
				else
					States.TimeLeft();

				// Under ten seconds the tween animates the label's alpha. Above that, the tween
				// stops and the label is reset to fully opaque.
				if (timeLeft < 10)
				{
					alpha.enabled = true;
				}
				else
				{
					alpha.enabled = false;
					timeLeftLabel.alpha = 1;

				}

				neededScore.text = JsonTools.getString("QuestText",States.neededScore().ToString());
			}

			else
			{
				if(Win != null)
					Win.SetActive(false);
				if(Lose != null)
					Lose.SetActive(false);

			}
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			LoadLevel(1);
		}

	}
}
