using UnityEngine;

public class AsteroidMove : MonoBehaviour
{
    public float speed =-8.0f;
    // Start is called before the first frame update
    void Start()
    {
        // Speed is negative, so the rock moves against its forward axis.
        GetComponent<Rigidbody>().velocity = transform.forward * speed;
    }

    // Update is called once per frame
    void Update()
    {
        //destroy object
        if (this.transform.position.z<-5)
        {
            Destroy(this.gameObject);
        }
    }
}
