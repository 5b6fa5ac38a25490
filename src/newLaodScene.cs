/*
 * On scene start, plays Mainsound when GameSettings.sound is 0, then loads GameScene after two
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class newLaodScene : MonoBehaviour
{

    public AudioSource Mainsound;

    private void Awake()
    {
        if (GameSettings.sound == 0)
        {
            Mainsound.Play();
        }

        // Invoke finds the method by its string name, so renaming gotoGameScene without updating
        // this string stops the load.
        Invoke("gotoGameScene", 2.0f);
    }

    void gotoGameScene()
    {
        SceneManager.LoadScene("GameScene");
    }
}
