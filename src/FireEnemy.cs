/*
 * Static helpers for enemy fire: one finds a child named Firingposition, and the other spawns a
 * muzzle effect there and casts a ray along the root's forward axis.
 */
using UnityEngine;


public class FireEnemy :MonoBehaviour{

	public static GameObject getfiringposition(GameObject obj){
		Transform[] arr=obj.transform.GetComponentsInChildren<Transform>();
		// Returns the first match, which can be obj itself, or null when there is none.
		foreach(Transform t in arr){
			if(t.name=="Firingposition"){
				return t.gameObject;
		
			}
		}
		return null;
	}

	public static void bulletFire(GameObject muzzle,GameObject firpos)
	{
	
		Instantiate(muzzle,firpos.transform.position,firpos.transform.rotation);
		Debug.DrawRay(firpos.transform.root.position,firpos.transform.root.forward*200,Color.red);

	
	
		RaycastHit hit;
		if(Physics.Raycast(firpos.transform.position,firpos.transform.root.forward,out hit))
		{

		}

	}

}
