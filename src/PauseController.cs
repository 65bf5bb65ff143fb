/*
 * Pauses gameplay on Escape or from a button, and resumes it. Pausing hides the map, the hero's
 * first grandchild, the crosshair and the control object, and freezes time and audio. Resume
 * restores the same state.
 */
using UnityEngine;


public class PauseController : MonoBehaviour
{
	public GameObject PauseObj , LevelFail , LevelFinish , Hero , controlFreak, mMap;
   
    void Start()
    {

    }

    void Update()
    {

        // Escape is ignored while the fail or finish panel is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && LevelFail.activeSelf == false && LevelFinish.activeSelf == false)
        {
            Pause();
        }

    }


    public void Pause()
    {
        mMap.SetActive(false);
        PauseObj.SetActive(true);
        // Assumes Hero has a child that itself has a child.
        Hero.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        Hero.SendMessage("HideCrosshair");
        controlFreak.SetActive(false);
        AudioListener.pause = true;
        // A timeScale of 0 freezes scaled time, which stops Update-driven movement that uses
        // deltaTime as well as Invoke timers.
        Time.timeScale = 0f;
    }

    public void Resume()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        mMap.SetActive(true);
        PauseObj.SetActive(false);
        Hero.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        controlFreak.SetActive(true);
        Hero.SendMessage("ShowCrosshair");
    }
}
