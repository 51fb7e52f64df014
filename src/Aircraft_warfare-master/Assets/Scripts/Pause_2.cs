using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause_2 : MonoBehaviour
{
    public GameObject Pauser;
    public GameObject FPS;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //click esc to pause
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // timeScale 0 stops physics and spawner coroutines, but Update still runs, so Escape
            // is still polled.
            Time.timeScale = 0;
            Pauser.SetActive(true);
            FPS.SetActive(false);
        }
    }

    public void OnResume()
    {
        Time.timeScale = 1;
        Pauser.SetActive(false);
        FPS.SetActive(true);
    }

    public void OnRestart()
    {
        // timeScale lasts across scene loads, so it is reset here or the reloaded scene would stay
        // frozen.
        SceneManager.LoadScene(2);
        Time.timeScale = 1;
    }

    public void OnExitGame()
    {
        Application.Quit();
    }

    public void ToMain()
    {
        SceneManager.LoadScene(0);
        Time.timeScale =1;
    }
    
}
