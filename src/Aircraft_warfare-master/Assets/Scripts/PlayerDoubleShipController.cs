/*
 * Moves the second player's ship from the Horizontal2 and Vertical2 axes and clamps it inside the
 * minX..maxX and minZ..maxZ box on the y = 0 plane. It fires on the keypad Enter key.
 */
using UnityEngine;

public class PlayerDoubleShipController : MonoBehaviour
{
    public GameObject shoot_Prefab;
    public float moveSpeed = 10.0f;

    public float fireRate = 0.2f;
    private float nextFireTime;
    public float minX;
    public float maxX;

    public float minZ;
    public float maxZ;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float moveH = Input.GetAxis("Horizontal2");
        float moveV = Input.GetAxis("Vertical2");

        Vector3 movement = new Vector3(moveH, 0.0f, moveV);
        Rigidbody rb = GetComponent<Rigidbody>();
        rb.velocity = movement * moveSpeed;
        rb.position = new Vector3(Mathf.Clamp(rb.position.x, minX, maxX), 0.0f, Mathf.Clamp(rb.position.z, minZ, maxZ));

        // GetKeyDown fires once per press, and nextFireTime keeps shots at least fireRate, 0.2 s
        // by default, apart.
        if (Time.time > nextFireTime && Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            nextFireTime = Time.time + fireRate;
            Instantiate(shoot_Prefab, transform.position, transform.rotation);
        }

    }
}
