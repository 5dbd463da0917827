/*
 * Walks a NavMesh agent around a looping list of patrol points, pausing at each one. Start heads
 * for point 0 with the walk clip. Each Update, within one unit of the current point, the idle clip
 * plays and a timer runs. Once the timer passes five seconds, the index advances and a new
 * destination is set. enableragdoll ends the patrol and hands the body to physics.
 */
using UnityEngine;

public class soildernev : MonoBehaviour {
	public GameObject[] petrolPoints;
	private int petrolPointIndex;
	NavMeshAgent meshAgent;
	private bool waitingForSeconds;
	float waitedSeconds;
	public AnimationClip walk;
	public AnimationClip idle;
	// Use this for initialization
	void Start () {
		meshAgent=GetComponent<NavMeshAgent>();
		// petrolPoints needs at least one entry, because index 0 is used here with no bounds
		// check.
		meshAgent.destination=petrolPoints[petrolPointIndex].transform.position;
		GetComponent<Animation>().clip=walk;
		animation.Play();
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(petrolPoints[petrolPointIndex].transform.position,transform.position)<1)
		{
			GetComponent<Animation>().clip=idle;
			animation.Play();
			waitedSeconds+=Time.deltaTime;

			if(waitedSeconds>5)
			{
				waitedSeconds=0;
				petrolPointIndex++;
				// Wraps after the last point; with three points the index runs 0, 1, 2, 0.
				if(petrolPointIndex>=petrolPoints.Length)
				{
					petrolPointIndex=0;
				}
				meshAgent.destination=petrolPoints[petrolPointIndex].transform.position;
			}


		}

		else
		{
			GetComponent<Animation>().clip=walk;
			animation.Play();
			}
	}

	/// <summary>
	/// Removing Animation and NavMeshAgent lets physics alone move the non-kinematic bodies; the
	/// patrol ends.
	/// </summary>
	public void enableragdoll()
	{
		enabled=false;
		Destroy(GetComponent<Animation>());
		Destroy(GetComponent<NavMeshAgent>());
		Rigidbody[] bodies=gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody body in bodies)
		{
			body.isKinematic=false;
		}
	}
}
