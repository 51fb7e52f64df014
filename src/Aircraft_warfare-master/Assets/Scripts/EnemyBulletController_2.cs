/*
 * Runs an enemy ship in the two-player scene. A coroutine started in Start spawns a bullet 0.8
 * units toward -z, then waits a fresh random 0.5 to 1.5 seconds. On trigger contact with the
 * player it takes one life from Restart_2 and destroys both ships. A player bullet destroys both
 * objects and scores 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBulletController_2 : MonoBehaviour
{
    public GameObject enemyExplosion;
    public GameObject shipExplosion;
    public GameObject enemyBullet;
    private float waitTime = 1f;
    public float minRate = 0.5f;
    public float maxRate = 1.5f;
    IEnumerator launchEnemyBullet()
    {
        while (true)
        {
            waitTime = Random.Range(minRate, maxRate);
            Instantiate(enemyBullet, transform.position + new Vector3(0, 0, -0.8f), Quaternion.identity);
            yield return new WaitForSeconds(waitTime);
        }
    }
    void Start()
    {
        StartCoroutine(launchEnemyBullet());
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Restart_2.instance.setRestart(1);
            Destroy(other.gameObject);
            Destroy(this.gameObject);
            // Destroy takes effect at the end of the frame, so this object's position is still
            // readable for the explosions.
            Instantiate(shipExplosion, transform.position, Quaternion.identity);
            Instantiate(enemyExplosion, transform.position, Quaternion.identity);
        }

        if (other.tag == "PlayerBullet")
        {
            Destroy(other.gameObject);
            AddScore.instance.adds(10);
            Destroy(this.gameObject);
            Instantiate(enemyExplosion, transform.position, Quaternion.identity);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
