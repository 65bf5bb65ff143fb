/*
 * Sets up one hunting level and ends it. On Awake it records every dinosaur's scene position as a
 * spawn slot, then spawns the current level's dinosaur mix into distinct random slots and sets the
 * cash reward. DinosaurLeft counts each kill down from the spawned total; the last one pays the
 * reward and starts the finish sequence. PreLevelFinish hides the gameplay objects and, three
 * seconds later, LevelFinish shows the completion panel, records progress and shows an
 * interstitial ad. mPosition, mPositionBool and DinoCount are shared between spawning and kill
 * counting.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour
{
    private int LevelNumber;
    public GameObject[] Dinosaurs;
    private int DinoCount;
    /// <summary>
    /// Spawn slots filled in Awake from the Dinosaurs entries' own positions, so slot i is wherever
    /// Dinosaurs[i] sits in the scene. Must have at least Dinosaurs.Length entries.
    /// </summary>
    public Vector3[] mPosition;
    /// <summary>
    /// Marks which spawn slots are taken. Must be at least as long as Dinosaurs and start all
    /// false, because SelectDinosaur indexes it with any slot from 0 to Dinosaurs.Length - 1.
    /// </summary>
    public bool[] mPositionBool;
    public GameObject Hero;
    public GameObject LevelCompltedObj;
    public GameObject GunsObj;
    public GameObject CF;
    public GameObject Map;
    [Header("Currrent Level")]
    public int levelNo;
    private int rewardCash;

    void Awake()
    {
        // Slots must be cached before the switch below, because SelectDinosaur reads mPosition.
        for (int i = 0; i < Dinosaurs.Length; i++)
        {
            mPosition[i] = Dinosaurs[i].transform.position;
        }
        // Each SelectDinosaur call spawns one dinosaur of the given type, so the number of calls
        // per case is the kill count needed. For example, case 2 spawns two of type 2 and one of
        // type 0, so three kills pay 2000. A level number outside 0 to 29 spawns nothing and
        // leaves rewardCash at 0.
        switch (GameData.GetCurrentLevel())
        {
           
            case 0:
                SelectDinosaur(0);
                SelectDinosaur(0);
                rewardCash = 1000;
                break;
            case 1:
                SelectDinosaur(1);
                SelectDinosaur(1);
                rewardCash = 1000;
                break;
            case 2:
                SelectDinosaur(2);
                SelectDinosaur(2);
                SelectDinosaur(0);
                rewardCash = 2000;
                break;
            case 3:
                SelectDinosaur(3);
                SelectDinosaur(3);
                SelectDinosaur(1);
                rewardCash = 3000;
                break;
            case 4:
                SelectDinosaur(4);
                SelectDinosaur(4);
                SelectDinosaur(2);
                SelectDinosaur(2);
                rewardCash = 3000;
                break;
            case 5:
                SelectDinosaur(5);
                SelectDinosaur(5);
                SelectDinosaur(5);
                SelectDinosaur(3);
                SelectDinosaur(3);
                rewardCash = 4000;
                break;
            case 6:
                SelectDinosaur(6);
                SelectDinosaur(6);
                SelectDinosaur(6);
                SelectDinosaur(4);
                SelectDinosaur(4);
                rewardCash = 4000;
                break;
            case 7:
                SelectDinosaur(7);
                SelectDinosaur(7);
                SelectDinosaur(7);
                SelectDinosaur(5);
                SelectDinosaur(5);
                rewardCash = 5000;
                break;
            case 8:
                SelectDinosaur(8);
                SelectDinosaur(8);
                SelectDinosaur(6);
                SelectDinosaur(6);
                SelectDinosaur(5);
                SelectDinosaur(5);
                rewardCash = 7000;
                break;
            case 9:
                SelectDinosaur(1);
                SelectDinosaur(1);
                SelectDinosaur(1);
                SelectDinosaur(0);
                SelectDinosaur(0);
                SelectDinosaur(2);
                rewardCash = 6000;
                break;
            case 10:
                SelectDinosaur(4);
                SelectDinosaur(4);
                SelectDinosaur(4);
                SelectDinosaur(3);
                SelectDinosaur(3);
                SelectDinosaur(5);
                rewardCash = 7000;
                break;
            case 11:
                SelectDinosaur(7);
                SelectDinosaur(7);
                SelectDinosaur(6);
                SelectDinosaur(6);
                SelectDinosaur(8);
                SelectDinosaur(8);
                rewardCash = 7000;
                break;
            case 12:
                SelectDinosaur(2);
                SelectDinosaur(7);
                SelectDinosaur(3);
                SelectDinosaur(6);
                SelectDinosaur(5);
                SelectDinosaur(8);
                rewardCash = 7000;
                break;

            case 13:
                SelectDinosaur(2);
                SelectDinosaur(4);
                SelectDinosaur(6);
                SelectDinosaur(7);
                SelectDinosaur(8);
                SelectDinosaur(8);
                rewardCash = 7000;
                break;
            case 14:
                SelectDinosaur(7);
                SelectDinosaur(4);
                SelectDinosaur(3);
                SelectDinosaur(8);
                SelectDinosaur(1);
                SelectDinosaur(0);
                rewardCash = 7000;
                break;
            case 15:
                SelectDinosaur(0);
                SelectDinosaur(1);
                SelectDinosaur(2);
                SelectDinosaur(3);
                SelectDinosaur(4);
                SelectDinosaur(5);
                rewardCash = 7000;
                break;

            case 16:
                SelectDinosaur(6);
                SelectDinosaur(7);
                SelectDinosaur(8);
                SelectDinosaur(0);
                SelectDinosaur(1);
                SelectDinosaur(2);
                rewardCash = 7000;
                break;
            case 17:
                SelectDinosaur(8);
                SelectDinosaur(6);
                SelectDinosaur(4);
                SelectDinosaur(8);
                SelectDinosaur(3);
                SelectDinosaur(0);
                rewardCash = 7000;
                break;
            case 18:
                SelectDinosaur(5);
                SelectDinosaur(7);
                SelectDinosaur(8);
                SelectDinosaur(0);
                SelectDinosaur(5);
                SelectDinosaur(7);
                rewardCash = 7000;
                break;
            case 19:

                SelectDinosaur(2);
                SelectDinosaur(2);
                SelectDinosaur(5);
                SelectDinosaur(6);
                SelectDinosaur(7);
                SelectDinosaur(8);
                rewardCash = 7000;
                break;

            case 20:

                SelectDinosaur(5);
                SelectDinosaur(6);
                SelectDinosaur(6);
                SelectDinosaur(6);
                SelectDinosaur(3);
                SelectDinosaur(3);
                rewardCash = 7000;
                break;

            case 21:
                SelectDinosaur(0);
                SelectDinosaur(3);
                SelectDinosaur(4);
                SelectDinosaur(5);
                SelectDinosaur(7);
                SelectDinosaur(7);
                rewardCash = 7000;
                break;
            case 22:
                SelectDinosaur(8);
                SelectDinosaur(8);
                rewardCash = 7000;
                break;

            case 23:
                SelectDinosaur(7);
                SelectDinosaur(7);
                rewardCash = 7000;
                break;
            case 24:

                SelectDinosaur(2);
                SelectDinosaur(3);
                SelectDinosaur(6);
                SelectDinosaur(7);
                rewardCash = 7000;
                break;

            case 25:

                SelectDinosaur(7);
                SelectDinosaur(7);
                SelectDinosaur(7);
                SelectDinosaur(4);
                SelectDinosaur(4);
                SelectDinosaur(2);
                rewardCash = 7000;
                break;

            case 26:
                SelectDinosaur(5);
                SelectDinosaur(5);
                SelectDinosaur(5);
                SelectDinosaur(5);
                SelectDinosaur(5);
                SelectDinosaur(5);
                rewardCash = 7000;
                break;

            case 27:
                SelectDinosaur(0);
                SelectDinosaur(2);
                SelectDinosaur(6);
                SelectDinosaur(7);
                SelectDinosaur(8);
                SelectDinosaur(8);
                rewardCash = 7000;
                break;
            case 28:
                SelectDinosaur(0);
                SelectDinosaur(4);
                SelectDinosaur(8);
                SelectDinosaur(5);
                SelectDinosaur(3);
                SelectDinosaur(6);
                rewardCash = 7000;
                break;

            case 29:
                SelectDinosaur(2);
                SelectDinosaur(5);
                SelectDinosaur(7);
                SelectDinosaur(8);
                SelectDinosaur(4);
                SelectDinosaur(7);
                rewardCash = 7000;
                break;
        }
    }

    /// <summary>
    /// number chooses which Dinosaurs entry is cloned, and the slot is chosen separately at random.
    /// Random.Range with int arguments excludes the upper bound, so rnd runs from 0 to
    /// Dinosaurs.Length - 1. A taken slot triggers another call with a fresh roll. A level must
    /// therefore request no more dinosaurs than there are slots.
    /// </summary>
    public void SelectDinosaur(int number)
    {
        int rnd = Random.Range(0, Dinosaurs.Length);
        if (mPositionBool[rnd] == true)
        {
            SelectDinosaur(number);

            // Choose another place
            return;
        }

        // The counter rises only after a free slot is found, so DinoCount equals the number of
        // dinosaurs actually instantiated.
        DinoCount++;
        mPositionBool[rnd] = true;
        Instantiate(Dinosaurs[number], mPosition[rnd], Quaternion.identity);
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each call adds one to the saved kill total and lowers DinoCount. When the count reaches
    /// zero, the level's reward is added to the saved "vCash" balance. For example, in a
    /// two-dinosaur level the second call pays 1000.
    /// </summary>
    void DinosaurLeft()
    {

        GameData.Set_TotalKills(GameData.Get_TotalKills() + 1);
        DinoCount--;
        if (DinoCount <= 0)
        {
            PlayerPrefs.SetInt("vCash", PlayerPrefs.GetInt("vCash", 0) + rewardCash);
            // Refreshes the shown currency after the saved value changes.
            GameCurrency.mInstance.UpdateCurrency();
            PreLevelFinish();
        }
    }

    /// <summary>
    /// CF's active state guards against running twice, since this method deactivates CF.
    /// </summary>
    public void PreLevelFinish()
    {
        if (CF.activeSelf == false)
            return;
        GunsObj.SetActive(false);
        CF.SetActive(false);
        Map.SetActive(false);
        // Invoke uses scaled time, so the 3-second delay stalls while Time.timeScale is 0.
        Invoke("LevelFinish", 3f);
    }
    /// <summary>
    /// The active state of the completion panel guards against a repeated call counting the hunt or
    /// unlocking twice.
    /// </summary>
    public void LevelFinish()
    {
        if (LevelCompltedObj.activeSelf == true)
            return;

        LevelCompltedObj.SetActive(true);

        GameData.Set_TotalHunts(GameData.Get_TotalHunts() + 1);
        // Stores the index of the level after the current one, so completing level 4 passes 5.
        GameData.Set_LevelLock(GameData.GetCurrentLevel() + 1);
        // SendMessage requires a receiver by default, so Hero needs components handling these
        // names.
        Hero.SendMessage("NoWeapon");
        Hero.SendMessage("DisableCrosshair");

        AdmobManager.mInstance.ShowInterstitial();

    }
}
