using UnityEngine;
//control asteroid
public class DestroyByCollision : MonoBehaviour
{
    public GameObject astExplosion;
    public GameObject ShipExplosion;
    private void OnTriggerEnter(Collider other)
    {
        //remove asteroid and bullet
        if (other.tag == "PlayerBullet")
        {
            AddScore.instance.adds(5);
            // Destroy waits until frame end, so the explosion code below still runs for this hit.
            Destroy(this.gameObject);
            Destroy(other.gameObject);
        }

        // Enemy contact returns before any explosion is spawned.
        if (other.tag == "Enemy")
        {

            return;
        }
        Instantiate(astExplosion, transform.position, transform.rotation);
        //other object is the player, destroy player ship
        if (other.tag == "Player")
        {
            Instantiate(ShipExplosion, transform.position, transform.rotation);
            // Each player hit costs exactly one life.
            Restart.instance.setRestart(1);
        }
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
