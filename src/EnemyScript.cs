/*
 * Drives an enemy that leaps at the player. Entering the player's trigger plays "lompat" and
 * starts enemyJump, which pulls the enemy toward the player's position. Landing on a "pijakan"
 * surface, found by collision or by the short downward ray, starts combackToFloor, which pulls it
 * back to where the attack began. Both coroutines loop on the shared isJumping flag, and touching
 * a "floor" trigger clears it. A collision with the player zeroes the coin count, shows the
 * end-game menu and freezes time.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour {
	public bool isJumping = false;
	public bool isPijakan = false;
	
	private GameObject UpObject;
	private GameObject DownObject;
	private GameObject RightObject;
	private GameObject LeftObject;
	
	private RaycastHit hit_up;
	private RaycastHit hit_down;
	private RaycastHit hit_right;
	private RaycastHit hit_left;
	
	/// <summary>
	/// Set by enemyJump when each attack starts; a return begun before any attack heads for the
	/// zero vector.
	/// </summary>
	private Vector3 saveCurrentPositionBeforeAttact;
	/// <summary>
	/// Latches after the first downward "pijakan" hit, so each landing starts only one return; the
	/// "floor" trigger clears it.
	/// </summary>
	private bool isRaycast = false;
	private int pijakanLandings = 0;
	
	public Animation anim;
	
	public GameObject backgroundEndGameMenuParse;
	
	void Update () {
		// The rays reach 100 units up, 0.25 down and 0.32 to either side.
		Vector3 up = transform.TransformDirection(Vector3.up);
		Vector3 right = transform.TransformDirection(Vector3.right);
		
		Debug.DrawRay(transform.position, Vector3.up*5f, Color.blue);
		Debug.DrawRay(transform.position, -Vector3.up*5f, Color.green);
		Debug.DrawRay(transform.position, Vector3.right*5f, Color.gray);
		Debug.DrawRay(transform.position, -Vector3.right*5f, Color.grey);
		
        if (Physics.Raycast(transform.position, up, out hit_up, 100)){
            UpObject = hit_up.collider.gameObject;
			if(hit_up.collider.tag == "pijakan"){
				Debug.Log("up");
			}
		}
		
        if (Physics.Raycast(transform.position, -up, out hit_down, 0.25f)){
            DownObject = hit_down.collider.gameObject;
			if(hit_down.collider.tag == "pijakan" && isRaycast == false){
				isJumping = true;
				isRaycast = true;
				gameObject.GetComponent<Animation>().Play("lompat");
				StartCoroutine(combackToFloor(saveCurrentPositionBeforeAttact));
			} 
		}
		
        if (Physics.Raycast(transform.position, right, out hit_right, 0.32f)){
            RightObject = hit_right.collider.gameObject;
		}
		
        if (Physics.Raycast(transform.position, -right, out hit_left, 0.32f)){
            LeftObject = hit_left.collider.gameObject;
		}
		
	}
	
	void OnTriggerEnter(Collider other){
	   if(other.gameObject.tag == "Player"){
			isJumping = true;
			Vector3 playerPos = other.transform.position;
			gameObject.GetComponent<Animation>().Play("lompat");
			StartCoroutine(enemyJump(playerPos));
		}
		
		if(other.gameObject.tag == "floor"){
			if(isJumping){
			    gameObject.GetComponent<Animation>().Play("run");
			}
			isJumping = false;
			isPijakan = false;
			isRaycast = false;
		}
	}
	
	
	void OnCollisionEnter (Collision other) {
	       if(other.gameObject.tag == "pijakan"){
		  	 // The platform's position in the enemy's local space; a negative y means it lies
		  	 // below the enemy, so the contact counts as a landing.
		  	 Vector3 relativePoint = transform.InverseTransformPoint(other.transform.position);
             if (relativePoint.y < 0){
				pijakanLandings++;
				isJumping = true;
				StartCoroutine(combackToFloor(saveCurrentPositionBeforeAttact));
			 }
		  }
		  if(other.gameObject.tag == "Player"){
			  // Setting isShowCHild keeps the pause button from spawning another menu over the
			  // end-game menu.
			  ScorePointCoroutine.YourCoin = 0;
			  BtnMenuManagerOnPlay.isShowCHild = true;
			  Instantiate (backgroundEndGameMenuParse,new Vector3(0f, 31.7f, 0f), Quaternion.Euler(90,0,0));
			  Time.timeScale = 0;
		  }
	}
	
	private IEnumerator combackToFloor(Vector3 returnPos){
		float rate = 1f;
		float i = 0f;
		// WaitForSeconds runs on scaled time, so this wait does not advance while timeScale is 0.
		yield return new WaitForSeconds(1);
		
		while (isJumping){
		    // i is the Lerp fraction and grows by deltaTime each frame: at 60 fps the first step
		    // covers about 1.7% of the remaining gap, and the fraction reaches 1 after about a
		    // second.
		    i += Time.deltaTime * rate;
		    gameObject.transform.position = Vector3.Lerp(
                                          gameObject.transform.position,
                                          returnPos, i);
		    Vector3 enemyPos = gameObject.transform.position;
		    // Each frame adds 0.1 to y after the Lerp, and the loop ends only when x equals
		    // returnPos.x exactly.
		    enemyPos.y += 0.1f;
		    if(enemyPos.x == returnPos.x ){
				isJumping = false;
				isPijakan = false;
				// Clearing isJumping also ends the enemyJump loop, because both loops test that
				// flag.
				StopCoroutine("enemyJump");
				gameObject.GetComponent<Animation>().Play("lompat");				
			}
			
		    transform.position = enemyPos;
		    yield return true;
	    }
	}
	
	private IEnumerator enemyJump(Vector3 playerPos)
	{
		float rate = 1f;
		float i = 0f;
		// Saved before the enemy moves, so combackToFloor has the start point to return to.
		saveCurrentPositionBeforeAttact = gameObject.transform.position;   
		while (isJumping){
		    i += Time.deltaTime * rate;
		    gameObject.transform.position = Vector3.Lerp(
                                          gameObject.transform.position,
                                          playerPos, i);
		    Vector3 enemyPos = gameObject.transform.position;
		    // Lifts 0.5 per frame on the way out, against 0.1 on the way back.
		    enemyPos.y += 0.5f;
		    if(enemyPos.x == playerPos.x){
			    gameObject.GetComponent<Animation>().Play("run");
				isJumping = false;
				isPijakan = true;
				StopCoroutine("enemyJump");
			}
			
		    transform.position = enemyPos;
		    yield return null;
	    }
	}
	
	
}
