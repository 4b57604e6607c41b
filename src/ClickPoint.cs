/*
 * Turns a left mouse press into a jump toward the clicked spot and a glide there. Update sets
 * targetPosition and rotation from the click, calls the Player's Jumping.doJumpingNow, then moves
 * this object toward targetPosition each frame unless idle. OnTriggerEnter sets idle on touching
 * 'floor' or 'pijakan', leaving it clear only when kelipatan is exactly 2.
 */
using UnityEngine;

public class ClickPoint : MonoBehaviour {
	private Vector3 targetPosition;
	public int speed = 30;
	public int smooth;
	public bool onlyFirtsSetPosition=true;
	private Jumping jumping;
	private GameObject player;
	private bool isAction = false;
	private bool idle = false;
	private int kelipatan;
	private float dist;
	private float move;
	// Use this for initialization
	void Start () {
		isAction = false;//set calculate to false
		player = GameObject.FindGameObjectWithTag("Player");
		jumping = (Jumping)player.GetComponent (typeof(Jumping));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			idle = false;
			this.gameObject.GetComponent<Rigidbody> ().useGravity = true;
			isAction = true;
			smooth = 1;
			// A plane with a downward normal through this object is horizontal at its current
			// height, so the clicked point keeps the object's y.
			Plane plane = new Plane (Vector3.down, transform.position);
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			float rayDistance = 0.0f;


			RaycastHit hit;

			// Only a ray that hits some collider sets a target; both tag branches then do the
			// same.
			if ((Physics.Raycast(ray,out hit)) ) {

                    onlyFirtsSetPosition = true;
                    if (hit.collider.tag == "pijakan")
                {
                    if (plane.Raycast(ray, out rayDistance))
                    {
                        targetPosition = ray.GetPoint(rayDistance);
                        Quaternion q = Quaternion.LookRotation(targetPosition - transform.position);
                        transform.rotation = q;
                        jumping.doJumpingNow(targetPosition.x, 1, targetPosition.z);

                    }
                }
                else
                {
                    if (plane.Raycast(ray, out rayDistance))
					{


						targetPosition = ray.GetPoint(rayDistance);
						Quaternion q = Quaternion.LookRotation(targetPosition-transform.position);
						transform.rotation=q;
						jumping.doJumpingNow(targetPosition.x,1,targetPosition.z);
					}
				}

			}//end if
		}//end if

		//calculate distance per frame
	    Vector3 difference = targetPosition - transform.position;
	     dist = difference.magnitude;

		//define move per frame from distance
	     move = speed * Time.deltaTime;

		if (!idle)
		{

			onlyFirtsSetPosition = true;
			transform.position += difference.normalized * move;
			// The pre-increment inside the log runs on every moving frame, so kelipatan counts the
			// frames since the last reset, which OnTriggerEnter tests against 2.
			Debug.Log(dist+"dist kelipatan: "+ ++kelipatan);
			// A second step toward the target in the same frame: with speed 30 and deltaTime 0.02
			// the object covers up to 0.6 + 0.6 = 1.2 units per frame.
			transform.position += (targetPosition-transform.position).normalized*speed*Time.deltaTime;
		}
		else
		{
			if (onlyFirtsSetPosition == true)
			{
				Vector3 posNow = transform.position;
				posNow.y = move;
				onlyFirtsSetPosition = false;
				targetPosition = posNow;
				transform.position += (targetPosition.normalized - transform.position.normalized) * 0.1f;

			}
		}

	}//end update
	void OnTriggerEnter(Collider col)//here we use TriggerEnter
	{
		if (col.gameObject.CompareTag("floor"))
		{            
			idle = true;
			if (kelipatan == 2)
			{
				idle = false;
			}
			else
			{
				kelipatan = 0; idle = true; 	
			}
		}else if (col.gameObject.CompareTag("pijakan"))
		{
			Debug.Log("kena pijakan");
				isAction = false;
				if (kelipatan == 2)
				{
					idle = false;
				}
				else
				{
					kelipatan = 0; idle = true;
				}
			
		}
	}//end onTrigerEnter
	
}//end class
