using UnityEngine;
using UnityEngine.UI;

//manager score
public class AddScore : MonoBehaviour
{
    public static AddScore instance;
    int scoreSum;
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Adds to the running total and rewrites the Text on this object, so this object must carry a
    /// Text component.
    /// </summary>
    public void adds(int score)
    {
        scoreSum += score;
        this.GetComponent<Text>().text = "得分：" + scoreSum.ToString();
    }
    public int finalScore()
    {
        return scoreSum;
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
