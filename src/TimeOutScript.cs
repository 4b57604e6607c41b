using UnityEngine;
using System.Collections;

/// <summary>
/// The game's countdown. Each level starts it from startTimeCountDown; at zero the game ends as it
/// does when the enemy catches the player.
/// </summary>
public class TimeOutScript : MonoBehaviour {
	
	public float startTimeCountDown = 60f;
	public static float timeCountDown = 0f;
	public GameObject backgroundEndGameMenuParse;
	
	private static bool isCountDown = false;
	private static TimeOutScript mInstance = null;
	
	void Start () {
		StartCoroutine(ResetTimeCountDown());
	}
	
	// Scaled time stands still while the game is paused or over.
	void Update () {
		if(isCountDown){
			timeCountDown -= Time.deltaTime;
			if(timeCountDown <= 0){
				timeCountDown = 0;
				isCountDown = false;
				BtnMenuManagerOnPlay.isShowCHild = true;
				Instantiate (backgroundEndGameMenuParse,new Vector3(0f, 31.7f, 0f), Quaternion.Euler(90,0,0));
				Time.timeScale = 0;
			}
		}
	}
	
	public static void DoCoroutine(IEnumerator routine){
		ScorePointCoroutine.instanceOf(ref mInstance).StartCoroutine(routine);
	}
	
	public static IEnumerator EndGamePlay(){
		isCountDown = false;
		yield break;
	}
	
	public static IEnumerator ResetTimeCountDown(){
		timeCountDown = ScorePointCoroutine.instanceOf(ref mInstance).startTimeCountDown;
		isCountDown = true;
		yield break;
	}
}
