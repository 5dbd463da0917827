/*
 * Writes the default mission flags on first run, unlocking only mission 1, and never overwrites
 * them afterwards.
 */
using UnityEngine;

public class createdatabase : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (!PlayerPrefs.HasKey("mission1"))
        {
            PlayerPrefs.SetInt("mission1", 1);

            PlayerPrefs.SetInt("mission2", 0);
            PlayerPrefs.SetInt("mission3", 0);
            PlayerPrefs.SetInt("mission4", 0);
        }
    }
}
