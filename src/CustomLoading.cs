/*
 * Shows the loading overlay; a nonzero delay hides it again that many seconds later through
 * Invoke.
 */
using UnityEngine;

public class CustomLoading : MonoBehaviour
{
	public static CustomLoading mInstance;
	public GameObject LoadingGUI;
	
	void Awake()
	{
		mInstance = this;
	}
	
	public void Activate(float Delay)
	{
		LoadingGUI.SetActive(true);
		// With a delay of zero the overlay stays shown until the scene changes.
		if (Delay != 0)
			Invoke("DelayedProgress", Delay);
	}
	
	void DelayedProgress()
	{
       LoadingGUI.SetActive(false);
	}
}
