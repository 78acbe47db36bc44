using UnityEngine;

public class NGUITool : MonoBehaviour {
	#if UNITY_IPHONE

	#elif UNITY_ANDROID


	public UILabel Gameover;
	public UILabel TryAgain;
	public UILabel Score;
	public UILabel Best;
	public UILabel TapToplay;
	public UILabel TapHereJumpleft;
	public UILabel TapHereJumpright;
	public UILabel BewareOfRedObjects;
	public UILabel BeatTheRecord;

	// Use this for initialization
	void Start () 
	{
		Debug.Break ();
		Debug.DebugBreak ();

		Gameover.color 				= 	ColorTool.getColor ("GUITextColor");
		Gameover.text	 			= 	JsonTools.getString	("Gameover");
		
		TryAgain.color 				= 	ColorTool.getColor ("GUITextColor");
		TryAgain.text 	 			= 	JsonTools.getString	("TryAgain");
		
		Score.color 				= 	ColorTool.getColor ("GUITextColor");
		Score.text		 			= 	JsonTools.getString	("Score");
		
		Best.color 					= 	ColorTool.getColor ("GUITextColor");
		Best.text	 				= 	JsonTools.getString	("Best");

		TapToplay.color 			= 	ColorTool.getColor ("GUITextColor");
		TapToplay.text	 			= 	JsonTools.getString	("TapToplay");

		TapHereJumpleft.color 		= 	ColorTool.getColor ("TutorialTextColor");
		TapHereJumpleft.text 		= 	JsonTools.getString	("TapHereJumpLeft");

		TapHereJumpright.color 		= 	ColorTool.getColor ("TutorialTextColor");
		TapHereJumpright.text 		= 	JsonTools.getString	("TapHereJumpRight");

		BewareOfRedObjects.color 	= 	ColorTool.getColor ("TutorialTextColor");
		BewareOfRedObjects.text 	= 	JsonTools.getString	("BewareOfRedObjects");

		BeatTheRecord.color 		= 	ColorTool.getColor ("TutorialTextColor");
		BeatTheRecord.text 			= 	JsonTools.getString	("BeatTheRecord");
	}
	
	// Update is called once per frame
	void Update () {
	
		}
	#endif
}
