using UnityEngine;

/// <summary>
/// State the scripts share across scenes. Placed in each mission scene, its Start opens the mission's
/// kill count against the enemies active at the start; enemies that wake later are added by their scripts.
/// </summary>
public class Gamemanager : MonoBehaviour
{
    public static float soundlevel = 1;
    public static int currentlevel;
    public static bool LEVELCOMPLETE, gameover;
    public static int enemyKilled, totalenemyinlevel, TotalEnemyKilled;

    void Start()
    {
        enemyKilled = 0;
        totalenemyinlevel = GameObject.FindGameObjectsWithTag("Enemy").Length;
    }
}
