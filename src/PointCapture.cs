/*
 * While the left mouse button is held, each frame casts a camera ray through the cursor and passes
 * the hit point to the Player's Jumping.doJumpingNow.
 */
using UnityEngine;

public class PointCapture : MonoBehaviour {

	public float distance = 2.5f;
	public float jumpStrength = 0.5f;
	public float jumpDecay = 0.6f;

	
	
	Ray ray;
	Vector3 point;

	RaycastHit hit;

	private GameObject player;
	private Jumping jumping;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		jumping = (Jumping)player.GetComponent (typeof(Jumping));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Mouse0))
		{
			CastRayToWorld();
			jumping.doJumpingNow(point.x,point.y,point.z);
		}
		
	}

	void CastRayToWorld() {


		ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		if (Physics.Raycast (ray, out hit)){
			
			Debug.Log (hit.point.x + " " + hit.point.z);
			// On a miss, point keeps the last hit, or zero before any hit.
			point = hit.point;
		}
			
	}
}//end class
