/*
 * Kills an enemy through enableragdoll: it turns off the AI child, hands the body to the physics
 * of its child rigidbodies and colliders, counts the kill once, and removes the object after a
 * delay. From scene 2 on it also plays a hit clip chosen from the player's facing and may push the
 * body. In scene 3 the push direction depends on the flags of the stealingpacakage component on
 * roomdoor. In later scenes, killing the object named marine_trooper_LOD0 completes the mission
 * through PlayerManager.
 */
using UnityEngine;

public class enemyscript : MonoBehaviour
{


    GameObject ai;
    bool dead;
    public GameObject player;


    public AnimationClip hitfromback;
   public  AnimationClip hitfromfront;


    public GameObject roomdoor;

    public void enableragdoll()
    {

        if (gameObject.transform.FindChild("AI"))
        {
            ai = gameObject.transform.FindChild("AI").gameObject;
            ai.SetActive(false);
        }

        if (Application.loadedLevel == 1)
        {
            if (GetComponent<Animation>())
                Destroy(GetComponent<Animation>());
        }
        if (GetComponent<Rigidbody>())
            Destroy(GetComponent<Rigidbody>());
        if (GetComponent<BoxCollider>())
            Destroy(GetComponent<BoxCollider>());

        Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody>();

        CapsuleCollider[] capsulecolliders = gameObject.GetComponentsInChildren<CapsuleCollider>();
        BoxCollider[] boxcolliders = gameObject.GetComponentsInChildren<BoxCollider>();
        foreach (Rigidbody rigidbody in rigidbodies)
        {
            // Making the child rigidbodies non-kinematic and the child colliders solid lets the
            // body fall as a ragdoll once the root rigidbody and box collider are gone.
            rigidbody.isKinematic = false;
        }
        foreach (CapsuleCollider cap in capsulecolliders)
        {
            cap.isTrigger = false;
        }
        foreach (BoxCollider box in boxcolliders)
        {
            box.isTrigger = false;
        }

        // A repeated call on a dead enemy counts no second kill and runs the death once.
        if (dead)
            return;
        dead = true;
        updateStatus();
        if (Application.loadedLevel >= 2)
        {
            player = GameObject.FindWithTag("Player");
            if (transform.name != "marine_trooper_LOD0")
            {
                // An angle below 90 means the enemy faces roughly the same way as the player, so
                // the shot came from behind: 30 degrees picks hitfromback, and 150 picks
                // hitfromfront.
                if (Vector3.Angle(player.transform.forward, transform.forward) < 90)
                {
                    animation.clip = hitfromback;
                    if (Application.loadedLevel == 3)
                    {
                        // The body is pushed 10 units the way the player faces while either flag
                        // is set; otherwise it moves along its own forward.
                        if (roomdoor.GetComponent<stealingpacakage>().flag1 || roomdoor.GetComponent<stealingpacakage>().flag2)
                            transform.position += player.transform.forward * 10;
                        else
                            transform.position += transform.forward * 10;
                    }

                    animation.Play();
                }
                else
                {
                    animation.clip = hitfromfront;
                    if (Application.loadedLevel == 3)
                    {
                        if (roomdoor.GetComponent<stealingpacakage>().flag1 || roomdoor.GetComponent<stealingpacakage>().flag2)
                            transform.position += player.transform.forward * 10;
                        else
                            transform.position -= transform.forward * 10;
                    }
                    animation.Play();
                }
            }

            if (Application.loadedLevel >= 3)
            {
                // This else pairs with the scene 3 test, so the marine check runs only in scenes 4
                // and above.
                if(Application.loadedLevel==3)
                Destroy(transform.FindChild("Entity").gameObject);
                else
                if (transform.name == "marine_trooper_LOD0")
                {
                    animation.Play("Dead_2");
                    FindObjectOfType<PlayerManager>().MissionComplete();
                }

                if (ai)
                    Destroy(ai);
            }
        }

        // The delay gives the ragdoll or death clip time to show: scene 1 removes bodies after
        // half a second, other scenes after four.
        if (Application.loadedLevel == 1)
            Destroy(gameObject, 0.5f);
        else
            Destroy(gameObject, 4f);
    }
    // Use this for initialization
    void Start()
    {
        player = GameObject.FindWithTag("Player");
    }

    //Status of enemy

    void updateStatus()
    {
        Gamemanager.TotalEnemyKilled++;
        Gamemanager.enemyKilled++;
        GameObject.FindWithTag("enemykilled").GetComponent<dfLabel>().Text = Gamemanager.enemyKilled + "/" + Gamemanager.totalenemyinlevel;
    }
}
