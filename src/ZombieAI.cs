/*
 * Sends the NavMeshAgent each frame toward the Player-tagged object, which is looked up 0.5 s
 * after start; speed is 2.5 while the run clip plays and 2 otherwise.
 */
using UnityEngine;

public class ZombieAI : MonoBehaviour {
	
	public NavMeshAgent Agent;
	public Transform Target;
	// Use this for initialization
	void Start () {
		Invoke ("FindPlayer",0.5f);
	}
	
	// Update is called once per frame
	void Update () {
						          

		if (Target) {
						Agent.SetDestination (Target.position);
				} 

		if (GetComponent<Animation>().IsPlaying("run")){
			Agent.speed=2.5f;
		}
		else{
			Agent.speed=2f;
		}
		       	
	
	}

	private void FindPlayer()
	{
		Target=GameObject.FindGameObjectWithTag("Player").transform;
	}

}
