/*
 * Moves the object through a jump and ends the jump on landing. Update, while isJumping, makes the
 * collider a trigger and shifts y by doJumpStrength - doJumpDecay each frame; pressing space, or
 * calling doJumpingNow (whose coordinates are unused), adds upward force once per jump.
 * OnTriggerEnter on 'floor' or 'pijakan' restores the solid collider, clears isJumping and reloads
 * both working values.
 */
using UnityEngine;

public class Jumping : MonoBehaviour {

	public int jumpHeight;
	public bool isJumping=false;
	public float jumpStrength = 0.5f;
	public float jumpDecay = 0.6f;
	private float x;
	private float y;
	private float z;


	private float doJumpStrength;
	private float doJumpDecay;
		
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isJumping==true){
			GetComponent<Collider>().isTrigger = true;
			Vector3 vektor = transform.position;
			// With the default values after a landing, 0.5 - 0.6 = -0.1, so y rises 0.1 each
			// frame; before any landing both working values are 0.
			vektor.y -=doJumpStrength - doJumpDecay;
			transform.position = vektor;
			Debug.Log ("jumping jalan" + (doJumpStrength-doJumpDecay));
		}
		//check when the control is jump/Key Down space
		if (Input.GetKey("space")&&!isJumping)
		{
			this.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * jumpHeight * Time.deltaTime);
			isJumping = true;
			GetComponent<Collider>().isTrigger = true;
		}
	}//end update

	//when the character collison with floor
	void OnTriggerEnter(Collider col){
		if (col.gameObject.CompareTag ("floor")) 
		{
			Debug.Log("kena floor");
			GetComponent<Collider>().isTrigger = false;
			isJumping = false;
			doJumpDecay = jumpDecay;
			doJumpStrength = jumpStrength;
		}

		if (col.gameObject.CompareTag ("pijakan"))
		{
			Debug.Log("kena pijakan");
			GetComponent<Collider>().isTrigger = false;
			isJumping = false;
			
			doJumpDecay = jumpDecay;
			doJumpStrength = jumpStrength;
		}
		
	}
	//subroutine jump
	public void doJumpingNow(float parseX,float parseY,float parseZ)
	{
		if(isJumping==false)
		{
			this.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * jumpHeight);
			isJumping = true;
		}
	}
}//end class
