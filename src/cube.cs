using UnityEngine;

/// <summary>
/// A block that starts as a trigger. The first touch by the Player or the floor makes it solid and
/// falling, with rotation frozen so it does not tip.
/// </summary>
public class cube : MonoBehaviour {

	// we use onTrigger Enter for calculating collidier with player when the ground is everloap with player's leg

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.GetComponent<Collider>().CompareTag ("Player"))
		{
				//set collider to false
				gameObject.GetComponent<Collider>().isTrigger = false;
				//set rigigbody to
				gameObject.GetComponent<Rigidbody>().useGravity = true;
				gameObject.GetComponent<Rigidbody>().freezeRotation = true;
				
				Debug.Log("triggered enable");
		}//end if if(col.gameObject.GetComponent<Collider>().CompareTag("Player"))

		if (col.gameObject.GetComponent<Collider>().CompareTag ("floor"))
		{
			//set collider to false
			gameObject.GetComponent<Collider>().isTrigger = false;
			//set rigigbody to
			gameObject.GetComponent<Rigidbody>().useGravity = true;
			gameObject.GetComponent<Rigidbody>().freezeRotation = true;

			Debug.Log("kena floor enable");
		}//end if if(col.gameObject.GetComponent<Collider>().CompareTag("floor"))
	}
	void OnTriggerExit(Collider col)
	{
		Debug.Log ("triggered exit enable");
	}
}
