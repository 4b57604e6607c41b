using UnityEngine;
using System.Collections;

/// <summary>
/// The time-bonus pickup: the Player touching it adds plusTime seconds to the countdown.
/// </summary>
public class TiimePlusScript : MonoBehaviour {
	
	public float plusTime = 10f;
	
	private static TiimePlusScript mInstance = null;
	
	/// <summary>
	/// Only the first pickup is kept as the static instance.
	/// </summary>
	void Awake(){
		if(mInstance==null){
			mInstance = this;
		}
	}
	
	void OnCollisionEnter (Collision other) {
		if(other.gameObject.tag == "Player"){
			TimeOutScript.timeCountDown += plusTime;
			Destroy(gameObject);
		}
	}
	
	public static bool IsTimePlus(){
		return mInstance != null;
	}
	
	public static void DoCoroutine(IEnumerator routine){
		ScorePointCoroutine.instanceOf(ref mInstance).StartCoroutine(routine);
	}
	
	// The field is cleared at once, so a pickup placed in the same frame is kept in its place.
	public static IEnumerator destroyStaticTimePlus(){
		Destroy(mInstance.gameObject);
		mInstance = null;
		yield break;
	}
}
