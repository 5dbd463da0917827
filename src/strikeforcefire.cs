/*
 * Fires a hitscan shot for a strike-force unit. Start loads the 'SniperMuzzleFire' resource and
 * finds the 'Firingposition' child. Fire spawns the muzzle effect there and casts a ray forward. A
 * hit whose root is tagged 'Enemy' goes to enemyhitbystrikeforce along with the hit point and this
 * shooter's transform.
 */
using UnityEngine;

public class strikeforcefire : MonoBehaviour {

	private GameObject firingposition;
	private GameObject muzzle;

	// Use this for initialization
	void Start () {
			muzzle=Resources.Load("SniperMuzzleFire") as GameObject;
			firingposition=getfiringposition(this.gameObject);
	}

	/// <summary>
	/// Returns the first transform named 'Firingposition' among this object and its children, or
	/// null if there is none.
	/// </summary>
	public GameObject getfiringposition(GameObject obj)
	{
		Transform[] children=obj.transform.GetComponentsInChildren<Transform>();
		foreach(Transform t in children)
		{
			if(t.name=="Firingposition")
			{
				return t.gameObject;
			}
		}
		return null;
	}

	public void bulletFire(GameObject muzzle,GameObject firpos)
	{
			Instantiate(muzzle,firpos.transform.position,firpos.transform.rotation);
			Debug.DrawRay(new Vector3(firpos.transform.position.x,firpos.transform.position.y-2,firpos.transform.position.z),firpos.transform.root.forward *200,Color.red);


		RaycastHit hit;
		// The ray starts 2 units below the firing point and follows the root's forward direction,
		// not the firing point's own rotation.
		if(Physics.Raycast(new Vector3(firpos.transform.position.x,firpos.transform.position.y-2,firpos.transform.position.z),firpos.transform.root.forward,out hit))
		{
			if(hit.transform.root.tag=="Enemy")
			{
				hit.transform.GetComponent<enemyhitbystrikeforce>().sf_bulletHit(hit.point,this.transform);
			}
		}
	}


	public void Fire()
	{
		bulletFire(muzzle,firingposition);
	}
}
