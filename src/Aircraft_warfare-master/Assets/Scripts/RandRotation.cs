using UnityEngine;

public class RandRotation : MonoBehaviour
{
    public float ratio = 10.0f;
    // Start is called before the first frame update
    void Start()
    {
        //rotate
        GetComponent<Rigidbody>().angularVelocity = Random.insideUnitSphere * ratio;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
