using UnityEngine;

public class Advertisement : MonoBehaviour {

	private const string AD_UNIT_ID = "YOUR_AD_UNIT_ID";
	private const string INTERSTITIAL_ID = "YOUR_INTERSTITIAL_ID"; //this one will show as interstitial when banner failes

	private AdMobPlugin admob;
	// Use this for initialization
	void Start () {

		admob = GetComponent<AdMobPlugin>();
		//create my ad banner
		admob.CreateBanner(AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, false,INTERSTITIAL_ID,false);
		// The banner is requested here but hidden right away, so it stays off screen until ShowAd
		// is called.
		admob.RequestAd();
		admob.HideBanner();

	}

	public void ShowAd(){

		admob.ShowBanner();
	}

	public void HideAd(){
		admob.HideBanner();
	}

	public void RequestInterstitial (){
		admob.RequestInterstitial();
	}

	void OnEnable(){

		AdMobPlugin.InterstitialLoaded += HandleInterstitialLoaded;
	}

	void OnDisable(){
		AdMobPlugin.InterstitialLoaded -= HandleInterstitialLoaded;
	}

	/// <summary>
	/// Any interstitial that finishes loading while this component is enabled is shown immediately.
	/// </summary>
	void HandleInterstitialLoaded (){
		admob.ShowInterstitial();
	}

}
