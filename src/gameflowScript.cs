using UnityEngine;
using static staticScript;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gameflowScript : MonoBehaviour
{
    public Text score;
    // Start is called before the first frame update
    void Start()
    {
        // Statics outlive scene loads, so each new round must reset them here.
        thetime = 1;
        staticScript.score = 0;
        lose = false;
        staticScript.amount = 0;
        pauseScript.isPause = false;
    }

    // Update is called once per frame
    void Update()
    {
        score.text = staticScript.score.ToString();
        if (lose) {
            // Loads every frame while lose stays set.
            SceneManager.LoadScene("Score");
        }
    }
}
