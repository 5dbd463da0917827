/*
 * Static wrapper that lets code outside a MonoBehaviour call Destroy on a GameObject.
 */
using UnityEngine;

public class awenclass : MonoBehaviour {

	public static void deleteObject(GameObject obj){
		Destroy(obj);
	}
}
