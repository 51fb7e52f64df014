using UnityEngine;

public class DestroyExplosion : MonoBehaviour
{
    void Start()
    {
        // Removes the explosion two seconds after it spawns.
        Destroy(gameObject, 2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
