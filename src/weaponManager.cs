using UnityEngine;

public class weaponManager : MonoBehaviour {
	/// <summary>
	/// Stays null until a weaponManager Start finds the Player-tagged GunHanddle.
	/// </summary>
	public static GunHanddle Gun;

	// Use this for initialization
	void Start () {
		Gun=GameObject.FindWithTag("Player").GetComponent<GunHanddle>();
	}

}
