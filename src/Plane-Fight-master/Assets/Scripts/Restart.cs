using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public static Restart instance;
    public bool gameOver;
    public GameObject Player;
    int life = 3;
    //player died
    //if life ==0 ,drew end
    public void setRestart(int lostLives)
    {
        life -= lostLives;
        // Checks for exactly 0, so with one life lost per hit the game ends on the third hit.
        if (life == 0)
        {
            //draw end
            DisplayText.instance.display();
            DisplayText.instance.DestroyHinder();
            gameOver = true;
            // The player ship is removed only once the last life is gone.
            Destroy(Player);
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
        //if end of game, key is R, restart
        if (gameOver)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                // Loads by name, so the scene must be in the build under exactly this name.
                SceneManager.LoadScene("Plane-Fight");
            }
        }
    }
}
