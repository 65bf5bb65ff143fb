/*
 * Shows the saved cash and XP in every bound Text. Other scripts call UpdateCurrency through
 * mInstance after they change these values.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCurrency : MonoBehaviour
{
	public static GameCurrency mInstance;

	public Text[] mCurrencyText;
	public Text[] mXPText;

	void Awake(){
		mInstance = this;
	}

	// Use this for initialization
	void Start ()
	{
		UpdateCurrency ();
	}
	
	public void UpdateCurrency(){
		int mCashValue = PlayerPrefs.GetInt ("vCash", 0);
		int mXPValue = PlayerPrefs.GetInt ("vXP", 0);
		// Both arrays are read by the same index, so mXPText needs at least as many entries as
		// mCurrencyText.
		for (int i = 0; i < mCurrencyText.Length; i++) {
			mCurrencyText [i].text = mCashValue.ToString ();
			mXPText [i].text = mXPValue.ToString () + " XP";
			 
		}
	}
}
