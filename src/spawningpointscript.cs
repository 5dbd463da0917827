/*
 * Destroys this object's whole root hierarchy one second after it collides with an object named
 * 'level3enemyafter'.
 */
using UnityEngine;

public class spawningpointscript : MonoBehaviour {
	
	void OnCollisionEnter(Collision obj)
	{
		if(obj.transform.name=="level3enemyafter")
		{
			Debug.Log("asdasdas");
			Destroy(transform.root.gameObject,1);
		}
	}
}
