/*
 * Enemy-tagged roots hit here are ragdolled, with enemyscript preferred over soildernev, and
 * bloodshed is spawned at hit.point. Base OnHit runs for every hit.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter {
	public GameObject bloodshed;
	
	
	public override	void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		
		if(hit.transform.root.tag=="Enemy"){

		if(hit.transform.root.gameObject.GetComponent<enemyscript>()){
		hit.transform.root.gameObject.GetComponent<enemyscript>().enableragdoll();
		}else{
			hit.transform.root.gameObject.GetComponent<soildernev>().enableragdoll();
		}

				Instantiate(bloodshed,hit.point,Quaternion.identity);
			}
		
		
		base.OnHit (hit, bullet);
	}
}
