/*
 * Keeps one static ContainerPauseMenu so that menu scripts can remove the pause menu object
 * through destroyObject. The first instance to wake claims the slot, and showHideChildren turns
 * every child renderer on or off.
 */
using UnityEngine;

public class ContainerPauseMenu : MonoBehaviour {

	private static ContainerPauseMenu mInstance = null;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Awake(){
	   if(mInstance==null){
		  mInstance = this;
	   }
	}
	
	private static  ContainerPauseMenu instance {
		get{
			if(mInstance == null){
				mInstance = FindObjectOfType(typeof(ContainerPauseMenu)) as ContainerPauseMenu;
				if(mInstance == null){
					mInstance = new GameObject("background_pause_menu.fw.png").AddComponent<ContainerPauseMenu>();
				}
			}
			return mInstance;
		}
	}
	
	public static void destroyObject(){
		// Uses mInstance directly, not the lazy instance property, and delays the destroy by one
		// second.
		Destroy (mInstance.gameObject,1);
	}
	
	public void showHideChildren(bool option){
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		
		foreach (Renderer childRenderer in renderers){
			childRenderer.enabled = option;
		}
	}
}
