/*
 * Drives the gun selection screen. Selecting a gun stores it as the current gun in GameData and
 * shows only its model and specification panel. The model bobs from its rest position, and the
 * glow moves to its button. Unlocked guns show the play button; locked guns show their price and
 * the buy button. Buy spends virtual cash on the gun stored by the last selection. OnNextSelect
 * loads the next scene while the loading overlay is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GunSelection :  MonoBehaviour {
	
	

   public static GunSelection mInstance;

   public int[] gunPrice_int = new int[5];

	public GameObject[] gunspecification;
	public GameObject[] guns;
	public GameObject[] gunsButtons;
	public Texture[] selectedGunButtons;
	public Texture[] unSelectedGunButtons;
	public GameObject glow;
	public GameObject playButton;
	public GameObject buyButton;
	public Text gunPrice_Text;
	public GameObject lockOnGun;
	
	// Each gun's rest position, where every bob starts.
	Vector3[] gunPositions;
	
   void Awake()
	 {
	   
	   mInstance=this;
	   // Rest positions are captured in Awake, before any tween has moved a gun, so every later
	   // bob starts from the same spot.
	   gunPositions = new Vector3[guns.Length];
	   for(int i=0; i< guns.Length; i++)
	   {
	      gunPositions[i] = guns[i].transform.position;
	   }
	 }

	
	/// <summary>
	/// Reselects gun 0 through Start, which rereads every lock state from GameData.
	/// </summary>
	public void UpdateUnlockAllGuns()
	{
	   Start ();	
	}

	
	void Start()
	{
	   OnGunSelect(0);	
	}
	
	public void OnGunSelect(int mGunNo)
	{
	
	  

	   // Stored first so Buy acts on this gun; mGunNo must be a valid index into every array
	   // below.
	   GameData.SetCurrentGun(mGunNo);
	   
		GunSpecificationSetOff();
		gunspecification[mGunNo].SetActive(true);
		GunsSetOff();
		guns[mGunNo].SetActive(true);
        // Bobs the shown gun 10 units down from its rest position and back up, 0.5 s each way, with no end.
        guns[mGunNo].transform.position = gunPositions[mGunNo];
        // Restoring the rest position first keeps the bob's target at 10 units below rest, even if
        // the gun was hidden mid-bob.
        iTween.MoveTo(guns[mGunNo], iTween.Hash("position", new Vector3(guns[mGunNo].transform.position.x, guns[mGunNo].transform.position.y - 10, guns[mGunNo].transform.position.z), "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        glow.transform.position=gunsButtons[mGunNo].transform.position;

        // A lock value of 1 counts as unlocked; any other value shows the lock, the price and the
        // buy button.
        if(GameData.Get_GunLock(mGunNo) == 1)
        {
           lockOnGun.SetActive(false);
           playButton.SetActive(true);
		   buyButton.SetActive(false);
        }
        else
        {
           lockOnGun.SetActive(true);
           gunPrice_Text.text = ""+gunPrice_int[mGunNo];
		   playButton.SetActive(false);
		   buyButton.SetActive(true);

        }

		// The chosen index gets its selected texture and every other button its unselected one, so
		// both texture arrays must be at least as long as gunsButtons.
		for(int i=0; i< gunsButtons.Length; i++)
		{
		    if(mGunNo == i)
			{
			   gunsButtons[mGunNo].GetComponent<RawImage>().texture=selectedGunButtons[mGunNo];
			}
			else
			{
			   gunsButtons[i].GetComponent<RawImage>().texture = unSelectedGunButtons[i];
			}

		}
	}
	

	void GunSpecificationSetOff()
	{
		for(int i=0; i< gunspecification.Length; i++)
		{
		  gunspecification[i].SetActive(false);
		}
	}
	
	void GunsSetOff()
	{
		for(int i=0; i< guns.Length; i++)
		{
		  guns[i].SetActive(false);
		}
	}


    public void Buy()
    {
       // Example: a price of 500 with 300 cash goes to the unlock-all purchase instead; with 600
       // cash, 100 remains.
       if(GameData.Get_vCash() >= gunPrice_int[GameData.GetCurrentGun()])
       {
          GameData.Set_vCash(GameData.Get_vCash() - gunPrice_int[GameData.GetCurrentGun()]);
          GameCurrency.mInstance.UpdateCurrency();
          GameData.Set_GunLock(GameData.GetCurrentGun());
          // Reselecting the gun refreshes the lock, the price and the buttons from the updated
          // GameData.
          OnGunSelect(GameData.GetCurrentGun());
       }
       else
       {
         PurchaseManager.agent.BuyUnlockAllWeapons();
       }
    }

	public void OnNextSelect()
	{
	   StartCoroutine(LoadYourAsyncScene());
	   // A delay of 0 means the overlay is not hidden by a timer; it stays up while scene index 1
	   // loads.
	   CustomLoading.mInstance.Activate(0);
	}
	
	IEnumerator LoadYourAsyncScene()
    {  
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(1);
        while (!asyncLoad.isDone)
        {
            yield return null;
        }    
    }



}
