/*
 * Score-screen buttons restart play, return to the title or quit, and Start records a new high
 * score in PlayerPrefs.
 */
using UnityEngine;
using static staticScript;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class toplay : MonoBehaviour
{
    public Text showscore;
    public Text highscore;
    public void gotoplay() {
        thetime = 1;
        score = 0;
        lose = false;
        SceneManager.LoadScene("Playground");
    }
    public void gototitle() {
        SceneManager.LoadScene("Title");
    }
    //do the high score things when the score page is loaded
    void Start()
    {
        // A missing key counts as 0, so any positive first score becomes the high score.
        if (score>PlayerPrefs.GetInt("highscore",0)) {
            PlayerPrefs.SetInt("highscore", score);
        }
        showscore.text = score.ToString();
        highscore.text = PlayerPrefs.GetInt("highscore",0).ToString();
    }
    public void quit(){
        Application.Quit();
    }
}
