/*
 * Tracks health for each strike-force member and a shared static count of living members. When the
 * last member dies and no game over is flagged yet, PlayerManager.gameOver runs. Each Start resets
 * the count to the number of instances in the scene.
 */
using UnityEngine;

public class strikeforcehit : MonoBehaviour {
	public GameObject bloodsheed;
	public static int forcememberremaining=2;
	public float health=100;
	bool dead;
	// Use this for initialization
	void Start() {
		forcememberremaining=FindObjectsOfType<strikeforcehit>().Length;
	}

	public  void strikeforcehitbybullet(Transform t)
	{
		// Five hits take 100 health to 0 (20 each); the sixth hit runs the death branch, once.
		if(health>0)
		{
			health-=20;
			Instantiate(bloodsheed,transform.position,Quaternion.identity);
		}
		else if(!dead){
			dead=true;
			forcememberremaining--;
			if(forcememberremaining<=0 && !Gamemanager.gameover)
			{
				FindObjectOfType<PlayerManager>().gameOver();
				Gamemanager.gameover=true;
			}
			Destroy(gameObject.GetComponent<BoxCollider>());
			Destroy(transform.FindChild("Entity").gameObject);
			Destroy(transform.FindChild("AI").gameObject);
			gameObject.GetComponent<Rigidbody>().isKinematic=true;
			// Pushes the body 8 units along the shooter's forward direction before the death
			// animation plays.
			transform.position+=t.forward*8;
			animation.Play("MR_Daying_squat");

		}
	}
}
