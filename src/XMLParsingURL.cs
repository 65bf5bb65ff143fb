/*
 * Drives cross-promotion banners from a remote XML feed. When the device has network access, Awake
 * downloads and parses the feed synchronously. It copies the enable flags, image addresses and
 * click links from the first matching node into fields, then starts one coroutine per present slot
 * to download that slot's image. The click handlers open the stored link for their slot. The feed
 * also sets UnityAdsManager.canShowAD, so UnityAdsManager.mInstance must already be set when this
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;

public class XMLParsingURL : MonoBehaviour {
	
	private string XML_URL = "https://www.promo-studio.example/crosspromotions.xml";
	private XmlDocument xmlDoc;
	
	/// <summary>
	/// Each slot has an image address and a click link, both taken as raw text from the feed and
	/// trimmed when used.
	/// </summary>
	private string EntranceAdURL;
	private string MenuLAd1URL;
	private string MenuLAd2URL;
	private string MenuRAd1URL;
	private string MenuRAd2URL;
	
	private string EntranceAdLink;
	private string MenuLAd1Link;
	private string MenuLAd2Link;
	private string MenuRAd1Link;
	private string MenuRAd2Link;
	
	public RawImage EntranceAdRawImage;
	public RawImage MenuLAd1RawImage;
	public RawImage MenuLAd2RawImage;
	public RawImage MenuRAd1RawImage;
	public RawImage MenuRAd2RawImage;
	
	/// <summary>
	/// Hidden in Awake and shown only once the entrance image has arrived.
	/// </summary>
	public GameObject CloseButton;

	public GameObject EntranceAd;
	public GameObject MenuLeftAd;
	public GameObject MenuRightAd;
	
	void Awake(){
		if(CloseButton)
			CloseButton.SetActive (false);
		// When offline, nothing is loaded and the slots keep the state the scene gave them.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// Must finish before any StartCoroutine call, because the coroutines read the
			// addresses this call fills in.
			loadXMLFromURL ();
			if (EntranceAd) {
				StartCoroutine (FetchEntranceAdFromXML ());
			}
			if (MenuLeftAd) {
				StartCoroutine (FetchMenuLAd1FromXML ());
				StartCoroutine (FetchMenuLAd2FromXML ());
			}
			if (MenuRightAd) {
				StartCoroutine (FetchMenuRAd1FromXML ());
				StartCoroutine (FetchMenuRAd2FromXML ());
			}
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	void loadXMLFromURL(){
		xmlDoc = new XmlDocument ();
		XmlReaderSettings settings = new XmlReaderSettings ();
		// Ignore skips any DOCTYPE, whereas the default setting, Prohibit, would throw on it.
		settings.DtdProcessing = DtdProcessing.Ignore;
		using (XmlReader reader = XmlReader.Create (XML_URL, settings)) {
			xmlDoc.Load (reader);
		}
		// An absolute path: root AndroidGames, then child DinosaurHunterChallenge. Every read
		// below uses only nodes[0].
		XmlNodeList nodes = xmlDoc.DocumentElement.SelectNodes ("/AndroidGames/DinosaurHunterChallenge"); 

		// Flags must equal "YES" exactly; any other text, including "yes", disables the ad.
		if(nodes[0]["EnableAds"].InnerText.Equals("YES")){
			UnityAdsManager.mInstance.canShowAD = true;	
		}else{
			UnityAdsManager.mInstance.canShowAD = false;	
		}

		if (EntranceAd) {
			if(nodes[0]["EnableEntranceAd"].InnerText.Equals("YES")){
				EntranceAd.SetActive (true);	
			}else{
				EntranceAd.SetActive (false);	
			}
			EntranceAdURL = nodes [0] ["EntranceAd"].InnerText;
			EntranceAdLink = nodes [0] ["EntranceAdLink"].InnerText;
			// The entrance ad is kept only when TargetGUI is "Home" or unset, overriding the feed
			// flag.
			if (PlayerPrefs.GetString ("TargetGUI", "Home") != "Home") 
			{
				EntranceAd.SetActive (false);
			}
		}

		if (MenuLeftAd) {
			if(nodes[0]["EnableMenuLAd"].InnerText.Equals("YES")){
				MenuLeftAd.SetActive (true);	
			}else{
				MenuLeftAd.SetActive (false);	
			}
			MenuLAd1URL = nodes [0] ["MenuLAd1"].InnerText;
			MenuLAd1Link = nodes [0] ["MenuLAd1Link"].InnerText;
			MenuLAd2URL = nodes [0] ["MenuLAd2"].InnerText;
			MenuLAd2Link = nodes [0] ["MenuLAd2Link"].InnerText;
		}
		
		if (MenuRightAd) {
			if(nodes[0]["EnableMenuRAd"].InnerText.Equals("YES")){
				MenuRightAd.SetActive (true);	
			}else{
				MenuRightAd.SetActive (false);	
			}
			MenuRAd1URL = nodes [0] ["MenuRAd1"].InnerText;
			MenuRAd1Link = nodes [0] ["MenuRAd1Link"].InnerText;
			MenuRAd2URL = nodes [0] ["MenuRAd2"].InnerText;
			MenuRAd2Link = nodes [0] ["MenuRAd2Link"].InnerText;
		}
	}

	IEnumerator FetchEntranceAdFromXML(){
		WWW www = new WWW (EntranceAdURL.Trim());
		// Yielding a WWW suspends the coroutine until the download completes.
		yield return www;
		if (EntranceAdRawImage) {
			EntranceAdRawImage.texture =  www.texture;
			// The close button appears only after the entrance image arrives, so it is never
			// offered over an empty slot.
			ShowCloseButton();
		}
		// Releases the request once its texture has been taken.
		www.Dispose ();
	}
	
	IEnumerator FetchMenuLAd1FromXML(){
		WWW www = new WWW (MenuLAd1URL.Trim());
		yield return www;
		if (MenuLAd1RawImage) {
			MenuLAd1RawImage.texture = www.texture;
		}
		www.Dispose ();
	}
	
	IEnumerator FetchMenuLAd2FromXML(){
		WWW www = new WWW (MenuLAd2URL.Trim());
		yield return www;
		if (MenuLAd2RawImage) {
			MenuLAd2RawImage.texture = www.texture;
		}
		www.Dispose ();
	}
	
	IEnumerator FetchMenuRAd1FromXML(){
		WWW www = new WWW (MenuRAd1URL.Trim());
		yield return www;
		if (MenuRAd1RawImage) {
			MenuRAd1RawImage.texture = www.texture;
		}
		www.Dispose ();
	}
	
	IEnumerator FetchMenuRAd2FromXML(){
		WWW www = new WWW (MenuRAd2URL.Trim());
		yield return www;
		if (MenuRAd2RawImage) {
			MenuRAd2RawImage.texture = www.texture;
		}
		www.Dispose ();
	}

	public void OnEntranceAdClick(){
		// Links are trimmed just like the image addresses, so stray whitespace from the feed does
		// not reach OpenURL.
		Application.OpenURL (EntranceAdLink.Trim());
	}
	
	public void OnMenuLAd1Click(){
		Application.OpenURL (MenuLAd1Link.Trim());
	}

	public void OnMenuLAd2Click(){
		Application.OpenURL (MenuLAd2Link.Trim());
	}
	
	public void OnMenuRAd1Click(){
		Application.OpenURL (MenuRAd1Link.Trim());
	}
	
	public void OnMenuRAd2Click(){
		Application.OpenURL (MenuRAd2Link.Trim());
	}

	void ShowCloseButton(){
		if(CloseButton)
			CloseButton.SetActive (true);
	}
}
