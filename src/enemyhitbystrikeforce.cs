/*
 * Takes hits from the strike force. Each sf_bulletHit removes 20 health and spawns blood at the
 * hit point. On the hit that empties health, it plays the death clip, pushes the body 5 units
 * along the shooter's forward and counts the kill.
 */
using UnityEngine;

public class enemyhitbystrikeforce : MonoBehaviour
{
    public GameObject bloodsheed;
    public float health = 100;


    public void sf_bulletHit(Vector3 hitposition, Transform t)
    {
        health -= 20;
        // Only the hit that takes health to 0 runs the death; later hits only bleed.
        if (health <= 0 && health + 20 > 0)
        {
            animation.Play("Die_knocked_backward");
            transform.position += t.forward * 5;
            Destroy(gameObject.GetComponent<BoxCollider>());
            transform.FindChild("AI").gameObject.SetActive(false);
            Destroy(transform.FindChild("Entity").gameObject);
            updateStatus();
        }
        Instantiate(bloodsheed, hitposition, Quaternion.identity);
    }




    //Status of enemy
    void updateStatus()
    {
        Gamemanager.TotalEnemyKilled++;
        Gamemanager.enemyKilled++;
        GameObject.FindWithTag("enemykilled").GetComponent<dfLabel>().Text = Gamemanager.enemyKilled + "/" + Gamemanager.totalenemyinlevel; 
        // In scene 1 the last kill loads the next scene index at once.
        if (Gamemanager.enemyKilled>=Gamemanager.totalenemyinlevel&&Application.loadedLevel==1)
        {
                Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

}
