/*
 * Static wrappers over PlayerPrefs for kills, hunts, cash, XP, gun and level unlocks, and the
 * current gun and level. Nothing is cached, so each getter reads storage and each setter writes to
 * it at once.
 */
using UnityEngine;

[System.Serializable]
public class GameData : MonoBehaviour
{
	#region "TOTAL KILLS & TOTAL HUNTS"
	public static int Get_TotalKills(){
		return PlayerPrefs.GetInt("TotalKills", 0);
	}
	
	public static void Set_TotalKills(int mKills){
		PlayerPrefs.SetInt("TotalKills", mKills);
	}
	
	public static int Get_TotalHunts(){
		return PlayerPrefs.GetInt("TotalHunts", 0);
	}
	
	public static void Set_TotalHunts(int mHunts){
		PlayerPrefs.SetInt("TotalHunts", mHunts);
	}
	#endregion
	
	#region "CURRENCY DATA
	
	public static int Get_vCash(){
		return PlayerPrefs.GetInt("vCash", 0);
		
	}
	
	public static void Set_vCash(int mCash){
		PlayerPrefs.SetInt("vCash", mCash);
	}
	
	public static int Get_vXP(){
		return PlayerPrefs.GetInt("vXP", 0);
		
	}
	
	public static void Set_vXP(int mXP){
		PlayerPrefs.SetInt("vXP", mXP);
	}
	
	#endregion
	
	#region "WEAPON SELECTION DATA"
	public static int Get_GunLock(int mGunNo)
	{
		// Gun 0 always counts as unlocked. Other guns read the key made from their number, so gun
		// 3 reads key "3", which returns 0 until Set_GunLock stores 1.
		if (mGunNo == 0) {
			return 1;
		} else {
			return PlayerPrefs.GetInt (mGunNo + "");
		}
	}
	
	public static void Set_GunLock(int mGunNo){
		PlayerPrefs.SetInt(mGunNo+"", 1);
	}
	
	public static int GetCurrentGun(){
		
		return PlayerPrefs.GetInt("CurrentGun");
	}
	
	public static void SetCurrentGun(int CurrentGun){
		PlayerPrefs.SetInt("CurrentGun", CurrentGun);
	}
	#endregion
	
	#region "LEVEL SELECTION DATA"
	public static int Get_LevelLock(int mLevel){
		if (mLevel == 0) {
			return 1;
		} else {
			// The key is the literal text followed by the number, so level 4 reads
			// "mLevelNumber4".
			return PlayerPrefs.GetInt("mLevelNumber"+mLevel);
		}
	}
	
	public static void Set_LevelLock(int mLevel){
		PlayerPrefs.SetInt("mLevelNumber"+mLevel, 1);
	}
	
	public static int GetCurrentLevel(){
		return PlayerPrefs.GetInt("currentLevel");
	}
	
	public static void SetCurrentLevel(int CurrentLevel){
		PlayerPrefs.SetInt("currentLevel", CurrentLevel);
	}
	#endregion

	/// <summary>
	/// Clears every preference, not only the ones here, so the audio setting and the NoAds purchase
	/// flag are wiped too.
	/// </summary>
	public static void ResetGameData(){
		PlayerPrefs.DeleteAll ();
	}
}
