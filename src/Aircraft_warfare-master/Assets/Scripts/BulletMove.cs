using UnityEngine;

public class BulletMove : MonoBehaviour
{
    public float speed = 8f;

    // Start is called before the first frame update
    void Start()
    {
        // Velocity is set once; the bullet is removed past z 18.
        GetComponent<Rigidbody>().velocity = transform.forward * speed;
    }

    // Update is called once per frame
    void Update()
    {
        //destory object
        if ((this.transform.position.z)>18)
        {
            Destroy(this.gameObject);
        }
    }
}
