/*
 * Spawns asteroids in waves from a coroutine started in Start: each wave waits StartTime, then
 * places asteroid_Count randomly chosen asteroid prefabs at z 16 on a random x, waitTime apart,
 * and repeats forever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AsteroidController : MonoBehaviour
{
    public GameObject Asteroid_1;
    public GameObject Asteroid_2;
    public GameObject Asteroid_3;

    public int asteroid_Count = 10;


    public float waitTime = 0.5f;
    public float StartTime = 2f;
    //render asteroids
    
    IEnumerator launchAsteroid()
    {
        while (true)
        {
            yield return new WaitForSeconds(StartTime);
            for (int i = 0; i < asteroid_Count; i++)
            {
                // Integer Random.Range excludes the upper bound, so x is a whole number from -6 to
                // 6.
                launcherPos.x = Random.Range(-6, 7);
                launcherPos.y = 0f;
                launcherPos.z = 16f;
                // Gives 1, 2 or 3, and the else branch takes 3.
                int kind = Random.Range(1, 4);
                if (kind==1) 
                {
                    asteroid = Asteroid_1;
                }
                else if (kind==2)
                {
                    asteroid = Asteroid_2;
                }
                else
                {
                    asteroid = Asteroid_3;
                }

                Instantiate(asteroid, launcherPos, Quaternion.identity);
                // With the defaults a wave lasts 2 + 10 × 0.5 = 7 seconds before the next
                // StartTime wait.
                yield return new WaitForSeconds(waitTime);
            }
        }
    }
    Vector3 launcherPos;
    GameObject asteroid;
    void Start()
        {
            StartCoroutine(launchAsteroid());
        }
    void Update()
    {
        
    }
}
