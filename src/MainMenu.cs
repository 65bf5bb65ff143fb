/*
 * Controls the main menu screens. Awake shows the loading screen and reads the saved TargetGUI
 * key. If that key is "Level Selection", level selection opens in place of the home menu. Start
 * hides the loading screen, resets the key to "Home" and shows exit or back depending on which
 * screen is active. OnBackPressed steps back one screen at a time.
 */
using UnityEngine;
 
public class MainMenu : MonoBehaviour {
	
	public GameObject LoadingGUI;
	
	public GameObject MainMenuGUI;
	public GameObject LevelSelectionGUI;
	public GameObject GunSelectionGUI;
	public GameObject ShopGUI;
	
	public GameObject BackButton;
	public GameObject ExitButton;


    void Awake()
	{
	   LoadingGUI.SetActive(true);
	   
	   string mTargetGUI = PlayerPrefs.GetString("TargetGUI", "Home");
		if(mTargetGUI == "Level Selection")
		{
			
			MainMenuGUI.SetActive(false);
		    LevelSelectionGUI.SetActive(true);
			
		}
	}
	
	void Start()
	{
	   LoadingGUI.SetActive(false);
       // Resetting the key here means later loads return to home unless the key is set to "Level
       // Selection" again first.
       PlayerPrefs.SetString("TargetGUI","Home");
		
		if(MainMenuGUI.activeSelf == true)
		 {
	         BackButton.SetActive(false);
             ExitButton.SetActive(true);
		 }
		else
		{
		     ExitButton.SetActive(false);
             BackButton.SetActive(true);
		}
	}
	
	void Update()
	{
	    // Pressing R clears every saved PlayerPrefs value.
	    if(Input.GetKeyDown(KeyCode.R))
		   PlayerPrefs.DeleteAll();
	}
	
	public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sample.game");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
	
   public void OnBackPressed()
	{
	   // The checks run in this order, so an open shop is closed before any other screen; a shop
	   // over the home menu also restores the exit button.
	   if(ShopGUI.activeSelf == true && MainMenuGUI.activeSelf == true)
	   {
	      ShopGUI.SetActive(false);
		  BackButton.SetActive(false);
          ExitButton.SetActive(true);
	   }else
	   if(ShopGUI.activeSelf == true && MainMenuGUI.activeSelf == false)
	   {
	      ShopGUI.SetActive(false);
	   }else
	   if(GunSelectionGUI.activeSelf == true)
	   {
	     GunSelectionGUI.SetActive(false);
		 LevelSelectionGUI.SetActive(true);
	   }else 
	   if(LevelSelectionGUI.activeSelf == true)
	   {
	     LevelSelectionGUI.SetActive(false);
		 MainMenuGUI.SetActive(true);
		 BackButton.SetActive(false);
         ExitButton.SetActive(true);
	   }
	}
	
	public void ExitGame()
	{
	   Application.Quit();
	}


}
