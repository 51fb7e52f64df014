using UnityEngine;
using UnityEngine.UI;

public class DisplayText : MonoBehaviour
{
    public static DisplayText instance;
    public GameObject asteroidCtrl;
    public GameObject enemyCtrl;
    private void Awake()
    {
        // Each Awake overwrites instance, so keep one DisplayText per scene.
        instance = this;
    }
    //display ui score
    public void display()
    {
        //end of game so display the final score
        this.GetComponent<Text>().text = "游戏结束\n最终得分：" + AddScore.instance.finalScore().ToString();
    }

    ///draw end of hinder
    public void DestroyHinder()
    {
        // Destroying the spawner objects also stops their coroutines, so no more asteroids or
        // enemies spawn.
        Destroy(asteroidCtrl);
        Destroy(enemyCtrl);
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
