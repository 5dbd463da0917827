/*
 * Once an object tagged agent enters its trigger, flips this object's active state after more than
 * two seconds. An inactive object gets no Update, so it stays off.
 */
using UnityEngine;

public class destroyhidingspot : MonoBehaviour
{

    public float hideTime;
    bool entered;
    float timer1,timer2;
   
    void OnTriggerEnter(Collider obj)
    {

        if (obj.transform.tag == "agent")
        {
            entered = true;
          
           
        }
    }
   
   
    // Update is called once per frame
    void Update()
    {
        if (entered)
        {
          
            timer1 += Time.deltaTime;
           
            if (timer1 > 2)
            {
              
                transform.gameObject.SetActive(!transform.gameObject.activeInHierarchy);
                timer1 = 0;

            }

        }
    }
}
