using UnityEngine;

public class DestroyByEnemy_2 : MonoBehaviour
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

        if (other.tag == "Player"){
            // Uses Restart_2, so a Restart_2 must exist in this scene.
            Restart_2.instance.setRestart(1);
            Destroy(this.gameObject);
            Destroy(other.gameObject);
            // transform.position still reads correctly after Destroy, since removal waits until
            // frame end.
            Instantiate(shipExplosion, transform.position, Quaternion.identity);
        }
    }
}
