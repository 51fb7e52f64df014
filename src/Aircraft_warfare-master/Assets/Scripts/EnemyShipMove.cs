using UnityEngine;

//zigzag move
public class EnemyShipMove : MonoBehaviour
{
    public float xSpeed = -5.0f;
    public float zSpeed = -2.0f;
    float forwardFlag = -1.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // forwardFlag lets each edge flip fire once, so the speed does not flip again every frame
        // while x stays past the edge.
        if (this.transform.position.x < -6 && forwardFlag ==-1.0)
        {
            forwardFlag = 1.0f;
            xSpeed = 5;
        }

        if (this.transform.position.x > 6 && forwardFlag == 1)
        {
            xSpeed = -5;
            forwardFlag = -1;
        }


        //object set velocity
        GetComponent<Rigidbody>().velocity = new Vector3(xSpeed, 0.0f, zSpeed);
        // Removed once it reaches z -6 or below.
        if (this.transform.position.z <= -6)
        {
            Destroy(this.gameObject);
        }   
    }
}
