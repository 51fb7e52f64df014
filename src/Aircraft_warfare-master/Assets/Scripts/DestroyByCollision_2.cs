/*
 * Handles trigger hits on an asteroid in the two-player scene: a player bullet scores 5, "Enemy"
 * contacts are ignored, and any other contact leaves an explosion and destroys both objects. A
 * player contact also takes one shared life from Restart_2.
 */
using UnityEngine;

public class DestroyByCollision_2 : MonoBehaviour
{
    public GameObject astExplosion;
    public GameObject ShipExplosion;
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerBullet")
        {

            AddScore.instance.adds(5);
        }

        if (other.tag == "Enemy")
        {

            return;
        }
        Instantiate(astExplosion, transform.position, transform.rotation);
        if (other.tag == "Player")
        {
            Instantiate(ShipExplosion, transform.position, transform.rotation);
            Restart_2.instance.setRestart(1);
        }
        Destroy(this.gameObject);
        Destroy(other.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
