using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ToSolo()
    {
        // Build index 1 is the solo scene and 2 the two-player scene.
        SceneManager.LoadScene(1);
    }

    public void ToDouble()
    {
        SceneManager.LoadScene(2);
    }

    public void OnExitGame()
    {
        Application.Quit();
    }

}
