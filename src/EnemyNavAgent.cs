using UnityEngine;

public class EnemyNavAgent : MonoBehaviour {
	
	public Transform TargetTranform;
	
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// When the target is destroyed, the exception is swallowed and the destination simply
		// stops updating.
		try{
			GetComponent<NavMeshAgent>().destination = TargetTranform.position;
		}catch(MissingReferenceException){
			
			
		}
	}
}
