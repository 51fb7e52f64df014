using UnityEngine;

public class DestroyByEnemy : MonoBehaviour
{
    public GameObject shipExplosion;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //hit by player
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerBullet")
        {
            Destroy(this.gameObject);
            Destroy(other.gameObject);
        }

        // A player hit costs one life.
        if (other.tag == "Player"){
            // Restart.instance is set in Awake; with no Restart in the scene this throws.
            Restart.instance.setRestart(1);
            Instantiate(shipExplosion, transform.position, Quaternion.identity);
        }
    }
}
