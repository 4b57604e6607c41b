using UnityEngine;

/// <summary>
/// Resets the destination every frame, so the agent follows a moving target.
/// </summary>
public class navMashSample : MonoBehaviour {

	public Transform targetTranform;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//setting target for agent navmash
		GetComponent<NavMeshAgent> ().destination = targetTranform.position;
	}
}
