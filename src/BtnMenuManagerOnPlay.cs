using UnityEngine;

public class BtnMenuManagerOnPlay : MonoBehaviour {
	
	public GameObject backgroundMenuParse;
	public GameObject tempBackgroundParse;
	public static bool isShowCHild = false;
	
	void SetOnButtonClick(UFTButton button){
		setOnUFTButton(button);
	}
	
	void SetOnButtonHover(UFTButton button){
	}
	
	void setOnUFTButton(UFTButton button){
		if(button.name.Equals("menu_click.fw.png")){
			// Zero time scale freezes physics and scaled-time updates while the pause menu is up;
			// resume, replay and home set it back to 1.
			Time.timeScale = 0;
			// The flag stops repeated menu clicks from stacking backgrounds. EnemyScript also sets
			// it on game over, so the pause background is not opened then.
			if(isShowCHild == false){
				isShowCHild = true;
				tempBackgroundParse = (GameObject)Instantiate (backgroundMenuParse,new Vector3(0f, 31.7f, 0f), Quaternion.Euler(90,0,0));
			}
			
		} else if(button.name.Equals("home_click.fw.png")){
			Time.timeScale = 1;
			isShowCHild = false;
			ContainerPauseMenu.destroyObject();
			Application.LoadLevel(0);
		} else if(button.name.Equals("replay_click.fw.png")){
			TimeOutScript.DoCoroutine(TimeOutScript.EndGamePlay());
			Time.timeScale = 1;
			isShowCHild = false;
			ContainerPauseMenu.destroyObject();
			ScorePointCoroutine.DoCoroutine(ScorePointCoroutine.ResetPoin());
			TimeOutScript.DoCoroutine(TimeOutScript.EndGamePlay());
			TimeOutScript.DoCoroutine(TimeOutScript.ResetTimeCountDown());
			Application.LoadLevel(Application.loadedLevelName);
		} else if(button.name.Equals("resume_click.fw.png")){
			Destroy(tempBackgroundParse);
			ContainerPauseMenu.destroyObject();
			Time.timeScale = 1;
			isShowCHild = false;
		}
		
	}
	
	// Use this for initialization
	void Start () {
	  // Assignment replaces any earlier handler on the static delegate, so every UFTButton click
	  // is routed here.
	  UFTButton.onButtonClick = new OnButtonClick(SetOnButtonClick);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
}
