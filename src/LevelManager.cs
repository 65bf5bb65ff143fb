/*
 * Shows which levels are unlocked and handles level picks. A pick is stored as the current level
 * only if that level is unlocked, and it toggles the next and lock buttons to match.
 */
using UnityEngine;
 
public class LevelManager : MonoBehaviour
{
	
   public static LevelManager mInstance;
	
   public GameObject[] levelLock;

   public GameObject levelGlow;
   public GameObject next;
   public GameObject lockBtn;
   

    void Awake()
    {
       mInstance=this;
    }


    public void UpdateUnlockAllLevels()
    {
      Start ();
    }


    void Start()
    {
	
       // Only the first child of an unlocked level's object is hidden; locked levels are left as
       // they are, so calling this again can only remove locks.
       for(int i =0; i<levelLock.Length; i++)
	    {
	       if(GameData.Get_LevelLock(i) == 1)
		      {
			     levelLock[i].transform.GetChild(0).gameObject.SetActive(false);
		      }
	
 	    }
    }


	public void OnLevelSelect(int mLevel)
	{
	    // Even a locked level moves the glow, but the stored current level stays as before.
	    if(GameData.Get_LevelLock(mLevel) == 1)
		{
	       GameData.SetCurrentLevel(mLevel);
           next.SetActive(true);
           lockBtn.SetActive(false);
		}
		else
		{
	       next.SetActive(false);
           lockBtn.SetActive(true);
		}


        SetGlow(mLevel);	

       
    }

   
	
	
   public void SetGlow(int mclicked)
   {
     levelGlow.transform.position = levelLock[mclicked].transform.position;
   }
}
