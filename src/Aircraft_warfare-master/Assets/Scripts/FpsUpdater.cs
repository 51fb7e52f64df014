/*
 * Shows frames per second, refreshed once every 30 frames.
 */
using UnityEngine;
using UnityEngine.UI;


public class FpsUpdater : MonoBehaviour
{
    private int count = 0;
    private float deltaTime;
    public Text fpsText;

    // Update is called once per frame
    void Update()
    {
        //update fps score
        count++;
        deltaTime += Time.deltaTime;
       
        if (count % 30 == 0)
        {
            count = 0;
            float fps;
            // Averages over the batch: 30 frames taking 0.5 s gives 60, which Mathf.Ceil rounds up
            // when it is not whole.
            fps = 30 / deltaTime;
            deltaTime = 0;
            fpsText.text = string.Format("{0}", Mathf.Ceil(fps));
        }
    }
}
