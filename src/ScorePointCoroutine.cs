using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the score. Its routines run on the instance in the scene.
/// </summary>
public class ScorePointCoroutine : MonoBehaviour {
	
	public static int YourCoin = 0;
	
	private static ScorePointCoroutine mInstance = null;
	
	/// <summary>
	/// Finds the T in the scene, or makes one, as ContainerPauseMenu's instance getter does, and keeps
	/// it in mInstance.
	/// </summary>
	public static T instanceOf<T>(ref T mInstance) where T : MonoBehaviour {
		if(mInstance == null){
			mInstance = FindObjectOfType(typeof(T)) as T;
			if(mInstance == null){
				mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
		}
		return mInstance;
	}
	
	public static void DoCoroutine(IEnumerator routine){
		instanceOf(ref mInstance).StartCoroutine(routine);
	}
	
	public static IEnumerator poinPlus(){
		YourCoin++;
		yield break;
	}
	
	public static IEnumerator ResetPoin(){
		YourCoin = 0;
		yield break;
	}
}
