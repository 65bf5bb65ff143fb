/*
 * Loads and shows full-screen interstitial ads through the Google Mobile Ads SDK, and other
 * scripts reach it through the static mInstance set in Awake. Start initializes the SDK and loads
 * the first ad. RequestInterstitial builds a fresh ad object, hooks its events and loads it.
 * ShowInterstitial shows an ad only when the canShowAD flag and the NoAds preference both allow it
 * and an ad has finished loading. Closing a shown ad destroys it and loads the next one, so one ad
 * is kept ready between shows.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdmobManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake replaces any earlier one.
	/// </summary>
	public static AdmobManager mInstance;
	/// <summary>
	/// Gate read by ShowInterstitial. It is public so it can be switched off from outside this
	/// class.
	/// </summary>
	public bool canShowAD = true;

	/// <summary>
	/// Holds the single current ad, which each RequestInterstitial call replaces.
	/// </summary>
	private InterstitialAd interstitial;

	void Awake(){
		mInstance = this;
	}
	void Start ()
	{
		// Initialize the Google Mobile Ads SDK.
		MobileAds.Initialize("ca-app-pub-0000000000000000~0000000000");
		RequestInterstitial();
	}

	// Returns an ad request with custom ad targeting.
	private AdRequest CreateAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	/// <summary>
	/// Request admob instertitial.
	/// </summary>
	public void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		
		// Clean up interstitial ad before creating a new one.
		if (this.interstitial != null)
		{
			// Releases the previous ad before the field is overwritten and the old object can no
			// longer be reached.
			this.interstitial.Destroy();
		}
		
		// Create an interstitial.
		this.interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
		this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
		this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		this.interstitial.LoadAd(this.CreateAdRequest());
	}

	/// <summary>
	/// Shows the Admob interstitial.
	/// </summary>
	public void ShowInterstitial ()
	{	
		if(canShowAD==false)
			return;
		
		// The value "true" is written by PurchaseManager when the remove-ads product is bought.
		if (PlayerPrefs.GetString("NoAds", "false") == "true")
			return;
		
		if (this.interstitial.IsLoaded()) {
			this.interstitial.Show();
		}
		else
		{
			MonoBehaviour.print("Interstitial is not ready yet");
		}
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: "
		                    + args.Message);
	}

	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
		this.interstitial.Destroy();
		// Queues the next ad at once, so a later ShowInterstitial finds one already loaded.
		RequestInterstitial();
	}

	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
}
