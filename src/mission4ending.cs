/*
 * Ends the game as lost when the object named marine_trooper_LOD0 enters this trigger.
 */
using UnityEngine;

public class mission4ending : MonoBehaviour
{
	 

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.name == "marine_trooper_LOD0")
        {
            FindObjectOfType<PlayerManager>().gameOver();

        }


    }


    
}
