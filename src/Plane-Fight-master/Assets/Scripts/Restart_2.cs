/*
 * Holds the two-player scene's shared life count, starting at 2. When setRestart brings it to 0,
 * it shows the final score, destroys the objects DisplayText holds, sets gameOver and shows a
 * restart prompt. After that, R reloads the scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart_2 : MonoBehaviour
{
    public static Restart_2 instance;
    public bool gameOver;
    int life = 2;
    public void setRestart(int lostLives)
    {
        life -= lostLives;
        if (life == 0)
        {
            DisplayText.instance.display();
            DisplayText.instance.DestroyHinder();
            gameOver = true;
            this.GetComponent<UnityEngine.UI.Text>().text = "按'R'重新开始";
        }
        
    }
    // Start is called before the first frame update
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (gameOver)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene("Plane-Fight_two");
            }
        }
    }
}
