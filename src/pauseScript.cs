/*
 * Escape toggles a pause overlay and freezes or resumes game time through Time.timeScale; isPause
 * is static, and gameflowScript also resets it.
 */
using UnityEngine;

public class pauseScript : MonoBehaviour
{
    public static bool isPause;
    public GameObject pauseUI;
    // Start is called before the first frame update
    void Start()
    {
        pauseUI.SetActive(false);
        isPause = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("escape")) {
            print("pause");
            if (isPause) {
                pauseUI.SetActive(false);
                Time.timeScale = 1;
                isPause = false;
            }
            else{
                pauseUI.SetActive(true);
                // A timeScale of 0 stops deltaTime-driven timers and physics, but Update and key
                // input still run, so Escape can unpause.
                Time.timeScale = 0;
                isPause = true;
            }
        }
    }

    private void paused() {
        if (isPause) {
            pauseUI.SetActive(false);
            isPause = false;
            Time.timeScale = 1;
        }
        else{
            pauseUI.SetActive(true);
            isPause = true;
            Time.timeScale = 0;
        }
    }
}
