/*
 * Tracks a prisoner in scene 2. Five bullet hits of 20 each take health from 100 to 0 and end the
 * game. The AI child turns on after 20 seconds or once gaurd1 is destroyed, and reaching the
 * object named finishingpoint completes the mission.
 */
using UnityEngine;

public class prisnorscript : MonoBehaviour
{
    public GameObject gaurd1;
    public dfProgressBar helthbar;

    public float health = 100;
    float timer;

    public GameObject ai;
	// Use this for initialization
	void Start () {

        helthbar.Value = health;

      
	}

    void hitByBullet()
    {

        health -= 20;
        helthbar.Value = health;

        
        if (health <= 0)
        {
            FindObjectOfType<PlayerManager>().gameOver();
            ai.SetActive(false);
        }
        

    }
    // Update is called once per frame
    void Update () {

        if (Application.loadedLevel == 2)
        {

            // The timer stops counting at 22 seconds, so both activation checks stop running after
            // that.
            if (timer < 22)
            {



                timer += Time.deltaTime;

                if (timer > 20)
                {

                    ai.SetActive(true);

                }

                if (gaurd1 == null)
                {
                    ai.SetActive(true);
                }
            }
        }
    }



    void OnTriggerEnter(Collider obj)
    {
        if(obj.transform.name=="finishingpoint")
        {

            FindObjectOfType<PlayerManager>().MissionComplete();

        }


    }
}
