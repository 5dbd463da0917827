/*
 * Fires a shot from a model. fireanimationevent finds the descendant named Firingposition, spawns
 * the SniperMuzzleFire prefab loaded in Start at that point, and casts a ray along the root's
 * forward from 2 units below it. A hit on an agent-tagged root gets a hitByBullet message, and a
 * hit on a striketeam-tagged root calls strikeforcehit on the object struck, passing this
 * transform.
 */
using UnityEngine;

public class fiinganimationevent : MonoBehaviour
{
   GameObject muzzle;


    void Start()
    {
        muzzle = Resources.Load("SniperMuzzleFire") as GameObject;

    }

    public void fireanimationevent()
    {
        GameObject firePos = getfiringposition(gameObject);

        if (firePos)
        {

            bulletFire(muzzle, firePos);
        }
    }

    public GameObject getfiringposition(GameObject obj)
    {
        // GetComponentsInChildren includes this object and skips inactive children, and the first
        // match by name wins.
        Transform[] transforms = obj.transform.GetComponentsInChildren<Transform>();

        foreach (Transform child in transforms)
        {
            if (child.name == "Firingposition")
            {
                return child.gameObject;
            }
        }

        return null;
    }

    public void bulletFire(GameObject muzzle,GameObject firpos)
    {

        Instantiate(muzzle, firpos.transform.position ,firpos.transform.rotation);
      
        //raycast fucntionallity

        Debug.DrawRay(new Vector3(firpos.transform.position.x, firpos.transform.position.y - 2, firpos.transform.position.z), firpos.transform.root.forward * 200, Color.red);
        RaycastHit hit;

        if (Physics.Raycast(new Vector3(firpos.transform.position.x,firpos.transform.position.y-2,firpos.transform.position.z), firpos.transform.root.forward, out hit))
        {

            if (hit.transform.root.tag == "agent")
            {
                hit.transform.root.gameObject.SendMessage("hitByBullet");
               
            }
            else if(hit.transform.root.tag=="striketeam")
            {
                hit.transform.gameObject.GetComponent<strikeforcehit>().strikeforcehitbybullet(transform);

            }


        }
    }

}
