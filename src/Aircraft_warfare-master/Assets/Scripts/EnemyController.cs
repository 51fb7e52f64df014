/*
 * Spawns one enemy ship every waitTime seconds (10 by default) after a StartTime delay of 3
 * seconds. Each ship appears at z 14 on a whole-number x from -6 to 6, turned 180 degrees about y
 * to face -z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public GameObject enemyShip;
    public float StartTime = 3f;
    public float waitTime = 10f;
    
    //enemy born
    IEnumerator launchEnemyShip()
    {
        yield return new WaitForSeconds(StartTime);

        while (true)
        {
            //render random position of ship
            launcherPos.x = Random.Range(-6, 7);
            launcherPos.y = 0f;
            launcherPos.z = 14f;
            Instantiate(enemyShip, launcherPos, Quaternion.Euler(0f, 180f, 0f));
            yield return new WaitForSeconds(waitTime);
        }
    }
    Vector3 launcherPos;
    void Start()
    {
        StartCoroutine(launchEnemyShip());
    }
    void Update()
    {
        
    }
}
