using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Moves on the Horizontal and Vertical axes, turns by the change in position, and jumps on space.
/// </summary>
public class katak : MonoBehaviour {

	public int PlayerSpeed=10;
	public int jumpHeight;
	public bool isJumping=false;
	public float jumpStrength = 0.5f;
	public float jumpDecay = 0.6f;
	public float rotateSpeed = 10f;

	private float x;
	private float y;
	private float z;

	private float doJumpStrength;
	private float doJumpDecay;
	//for knowing old position
	private float saveX;
	private float saveZ;
	private Vector3 v3;
	//agar tidak berputar secara terus menrus
	Hashtable PlayerControl = new Hashtable();
	/// <summary>
	/// Keys are copied here because setThisControll writes to the Hashtable, and changing a
	/// Hashtable during enumeration throws.
	/// </summary>
	List<string> tempPlayerControl = new List<string>();		
	bool isfirts=true;
	Transform playerTransform;
	// Use this for initialization
	void Start () 
	{
		  // At most one flag is true at a time, so each turn runs once until another direction is
		  // flagged.
		  PlayerControl.Add("left",false);
		  PlayerControl.Add("right",false);
		  PlayerControl.Add("top",false);
		  PlayerControl.Add("bottom",false);
		  PlayerControl.Add("topleft",false);
		  PlayerControl.Add("topright",false);
		  PlayerControl.Add("bottomleft",false);
		  PlayerControl.Add("bottomright",false);
		foreach(DictionaryEntry entry in PlayerControl)
		{
			//set object to listinteger
			tempPlayerControl.Add((string)entry.Key);
		}
		
		gameObject.transform.Rotate (0, 0, 0);

		Debug.Log ("jalan lagi");
		playerTransform = transform;

		//set freeze rotation of character
		GetComponent<Rigidbody>().freezeRotation = true;

		// Starting as jumping makes the character descend until a floor or block trigger lands it.
		isJumping=true;
		doJumpDecay=jumpDecay;
		doJumpStrength=jumpStrength;

		//convert old position
		saveX = gameObject.transform.position.x;
		saveZ = gameObject.transform.position.z;

		gameObject.transform.Translate (PlayerSpeed * v3.normalized * Time.deltaTime);

	}//end start
	
	// Update is called once per frame
	void Update () 
	{
		v3 = new Vector3( Input.GetAxisRaw("Horizontal") , 0 , Input.GetAxisRaw("Vertical") );
		 x = Input.GetAxis("Horizontal") * PlayerSpeed *Time.deltaTime ;
		 z = Input.GetAxis("Vertical") * PlayerSpeed *Time.deltaTime ;

		//if is first notHapend rotate and is indeclear direction
		if (isfirts) {
			isfirts = false;
		}else{
			// These are strict comparisons with last frame's position. A change on both axes picks
			// a quadrant, and equality on either axis falls to the last branch.
			if (saveX > gameObject.transform.position.x && saveZ > gameObject.transform.position.z) {
				//bottom left
				Debug.Log ("x negatif dan z negatif" + saveX + " dan " + saveZ);
			} else if (saveX > gameObject.transform.position.x && saveZ < gameObject.transform.position.z) {//topleft
				Debug.Log ("x negatif dan z positf" + saveX + " dan " + saveZ);
			} else if (saveX < gameObject.transform.position.x && saveZ < gameObject.transform.position.z) {//topright
				Debug.Log ("x positif dan z positif" + saveX + " dan " + saveZ);
				if (!(bool)PlayerControl ["topleft"]) {
					// Turns 35 degrees about y, only while this flag is not already set.
					transform.Rotate (0, 35, 0);
					setThisControll ("topleft");
				}
			} else if (saveX < gameObject.transform.position.x && saveZ > gameObject.transform.position.z) {
				if (Input.GetKey (KeyCode.D)) {
					if (!(bool)PlayerControl ["topright"]) {
						transform.Rotate (0, 35, 0);
						setThisControll ("topright");
					}
					gameObject.transform.Translate (new Vector3 (-x, 0, z));
				}
				Debug.Log ("x positif dan z negatif" + saveX + " dan " + saveZ);
			} else {//normal forward rotation
				// Normalized input keeps diagonals as fast as straight moves: speed 10 at 0.02 s
				// is 0.2 units per frame.
				gameObject.transform.Translate (PlayerSpeed * v3.normalized * Time.deltaTime);
								transform.Rotate (0, 0, 0);
				Debug.Log ("x diam dan z diam" + saveX + " dan " + saveZ);
			}
			
		}
		//set old position for every update
		saveX = gameObject.transform.position.x;
		saveZ = gameObject.transform.position.z;
		
		//check when the control is jump/Key Down space
		if (Input.GetKey("space")&&!isJumping){
			//freeze rotation so the object does not roll while jumping
			this.gameObject.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeRotation;
		   	this.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * jumpHeight );
			isJumping = true;
			//disable collider
			GetComponent<Collider>().isTrigger = true;
		   	
		}
		//check when player key Jump and change jump to true to make the player jump
		if(isJumping==true){
			// Each frame's vertical step is strength minus a decay that grows 0.009 per frame.
			// With the defaults that is -0.1, -0.109, -0.118, so the fall speeds up.
			playerTransform.Translate ( x,doJumpStrength - doJumpDecay , z);
			doJumpDecay += 0.009f;
			Debug.Log ("jumping jalan" + (doJumpStrength-doJumpDecay));
		}
	}//end update

	//branching by giving new parameter x,y,z
	public void doJumpingNow(float parseX,float parseY,float parseZ)
	{
		// This adds force on every call, airborne or not.
		this.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * jumpHeight );
		isJumping = true;
		//disable collider
		GetComponent<Collider>().isTrigger = true;

		if (isJumping) {
			returnIsJumping(parseX,parseY,parseZ);
		}
	}


	void returnIsJumping(float parseX,float parseY,float parseZ)
	{
		// The coordinates are applied as a local offset for one step.
		playerTransform.Translate (parseX, doJumpStrength - doJumpDecay, parseZ);
		doJumpDecay += 0.009f;
	}
	//branching and simplifying from constractor
	void setThisControll(string parseControl)
	{
		// Sets the named flag and clears all others. An unknown name clears them all.
		foreach (string key in tempPlayerControl) {
			if (key.Equals (parseControl)) {
				PlayerControl [parseControl] = true;
				Debug.Log(" else "+parseControl+" "+(bool)PlayerControl[key]);
			} else {
				PlayerControl [key] = false;
			}
		}
	}
		
	void OnTriggerEnter(Collider col){
		if (col.gameObject.CompareTag ("floor")) 
		{
			Debug.Log("kena floor");
			GetComponent<Collider>().isTrigger = false;
			isJumping = false;
			doJumpDecay = jumpDecay;
			doJumpStrength = jumpStrength;
		}
		//when player collison with block
		if (col.gameObject.CompareTag ("pijakan"))
		{
			Debug.Log("kena floor");
			GetComponent<Collider>().isTrigger = false;
			isJumping = false;

			playerTransform.Translate (x,0, z);
			doJumpDecay = jumpDecay;
			doJumpStrength = jumpStrength;
		}
	}//end OnTriggerEnter
	//for controlling player
	public class controllerPlayer{
		string _controlTo;
		bool _isControl;
		//constructor
		public controllerPlayer(string control,bool iscontrol)
		{
			ControlTo=control;
			IsControl=iscontrol;
		}
		//declear control
		public string ControlTo
		{
			get
			{
				return _controlTo;
			}
			set
			{
				_controlTo=value;
			}
		}

		//declear status of control
		public bool IsControl
		{
			get
			{
				return _isControl;
			}
			set
			{
				_isControl=value;
			}
		}
	}
}//end class
