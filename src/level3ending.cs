/*
 * Ends the scene 3 mission when a striketeam-tagged collider enters the trigger, only once because
 * of the LEVELCOMPLETE flag, and removes that team object.
 */
using UnityEngine;

public class level3ending : MonoBehaviour
{
    bool teamleft;

    void OnTriggerEnter(Collider obj)
    {
        if (obj.transform.tag == "striketeam")
        {
            if(!Gamemanager.LEVELCOMPLETE)
            {
                FindObjectOfType<PlayerManager>().MissionComplete();
                Gamemanager.LEVELCOMPLETE = true;
                Destroy(obj.gameObject);
            }
        }
    }

    void OnTriggerExit(Collider obj)
    {

        if (obj.transform.tag == "striketeam")
        {
            teamleft = true;


        }
    }
}
