/*
 * Handles the in-game menu buttons: gun-button availability, going home, retrying, moving to the
 * next level and opening store pages. The scene-changing handlers show the loading object first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InGameUI : MonoBehaviour
{

    public Image health;
    public GameObject[] gunLocks;
    public GameObject mLoading;
    // Use this for initialization
    void Start()
    {
        // A saved gun lock of 1 unlocks that gun. Its lock overlay is hidden and its parent Button
        // is enabled. Any other value disables the button. Each gunLocks entry's parent must carry
        // a Button.
        for (int i = 0; i < gunLocks.Length; i++)
        {
            if (GameData.Get_GunLock(i) == 1)
            {
                gunLocks[i].SetActive(false);
                gunLocks[i].transform.parent.GetComponent<Button>().interactable = true;
            }
            else
            {
                gunLocks[i].transform.parent.GetComponent<Button>().interactable = false;
            }
        }
    }

    public void Home()
    {
        // Undoes what the pause screen sets, because timeScale and AudioListener.pause carry over
        // into the loaded scene.
        Time.timeScale = 1f;
        AudioListener.pause = false;
        mLoading.SetActive(true);
        SceneManager.LoadScene(0);
    }

    public void RateGame()
    {
        // Opens a fixed store page in the browser or store app.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntergame");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Retry()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        mLoading.SetActive(true);
        // Reloads the scene that is currently running, restarting the level.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void Next()
    {
        mLoading.SetActive(true);
        // Saves "Level Selection" under "TargetGUI" before returning to scene 0. Unlike Home and
        // Retry, this does not reset timeScale or the audio pause.
        PlayerPrefs.SetString("TargetGUI", "Level Selection");
        SceneManager.LoadScene(0);
    }
}
