/*
 * A coin that starts spinning about its y axis once it touches an object tagged "pijakan", and
 * that is taken when a "Player" or "Enemy" object touches it while TandaScore is false. Taking it
 * decrements both shared counters in PublicVar, starts the score coroutine and destroys the coin.
 * The take that leaves PublicVar.CointCount at zero finds the MyObject component on the main
 * camera and calls doRecallCoin.
 */
using UnityEngine;
using System.Collections;

public class Coint : MonoBehaviour {
	private bool isNextCoin;

	
	private GameObject cam;
	
	public bool TandaScore;
	
	private bool isRotate;
	
	private Quaternion putarx;
	public float myRotationSpeed = 10.0f;
	

	private int posOrNeg = 1;
	
	
	
	void OnCollisionEnter (Collision other) {
		if(other.gameObject.tag == "pijakan"){
		  	// Once set, this flag is never cleared here, so the coin keeps spinning in Update for
		  	// the rest of its life.
		  	isRotate = true;
		}
		
			  // With TandaScore set, contacts can still start the spin above but never take the
			  // coin or change the counters.
			  if(!TandaScore){		
			    if(other.gameObject.tag == "Player"){
					PublicVar.CointCount--;
					PublicVar.TotalCount--;
					
					ScorePointCoroutine.DoCoroutine(ScorePointCoroutine.poinPlus());
					 
					
			  	    // Each take lowers CointCount by one, and only the take that makes it exactly
			  	    // 0 calls doRecallCoin: with 1 left, this contact makes it 0 and calls it,
			  	    // while a count already below 0 keeps falling and calls nothing.
			  	    if(PublicVar.CointCount == 0 ){
					    // The camera is looked up by tag on each last take, so a camera tagged
					    // MainCamera carrying a MyObject component has to be in the scene.
					    cam = GameObject.FindGameObjectWithTag("MainCamera");
						var mainCamera = cam.GetComponent<Camera>();
						MyObject coinSpawner = (MyObject)mainCamera.GetComponent(typeof(MyObject));
						coinSpawner.doRecallCoin();
					}
					
					DestroyObject(gameObject);
				} 
				
				if(other.gameObject.tag == "Enemy"){
					PublicVar.CointCount--;
					PublicVar.TotalCount--;
					
					ScorePointCoroutine.DoCoroutine(ScorePointCoroutine.poinPlus());
					
					 
			  	    if(PublicVar.CointCount == 0 ){
					    cam = GameObject.FindGameObjectWithTag("MainCamera");
						var mainCamera = cam.GetComponent<Camera>();
						MyObject coinSpawner = (MyObject)mainCamera.GetComponent(typeof(MyObject));
						coinSpawner.doRecallCoin();
					}
					
					DestroyObject(gameObject);
					
				}
			}
				
	}
	
	
	/// <summary>
	/// Same counting as the Enemy branch of OnCollisionEnter, plus a debug log.
	/// </summary>
	void OnColliderEnter(Collider other){
		if(!TandaScore){		
			    if(other.gameObject.tag == "Enemy"){
				    Debug.Log("enemy ambil");
					PublicVar.CointCount--;
					PublicVar.TotalCount--;
					
					ScorePointCoroutine.DoCoroutine(ScorePointCoroutine.poinPlus());
					 
			  	    if(PublicVar.CointCount == 0 ){
					    cam = GameObject.FindGameObjectWithTag("MainCamera");
						var mainCamera = cam.GetComponent<Camera>();
						MyObject coinSpawner = (MyObject)mainCamera.GetComponent(typeof(MyObject));
						coinSpawner.doRecallCoin();
					}
					
					DestroyObject(gameObject);
				} 
				
				
			}
	}
	
	void Update(){
		if(isRotate){
			// The speed is in degrees per second because it is scaled by deltaTime: at 10 with
			// posOrNeg 1 the coin turns 10 degrees a second, and it stands still while timeScale
			// is 0.
			transform.Rotate(0, myRotationSpeed *Time.deltaTime * posOrNeg, 0) ;
		}
		
	}
	
	private IEnumerator doRotateCoint(){		
		while(true){
			yield return null;
		}
		
	}
	
	
	
	
}
