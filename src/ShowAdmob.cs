/*
 * Keeps one ad object alive across scene loads: the first instance stays and later copies are
 * destroyed. Start requests a smart banner at the bottom, which shows itself once loaded. Each
 * interstitial that is shown is followed at once by a new request, so another one loads in the
 * background. Setting GameContext.isShowInter makes the next interstitial show as soon as it
 * finishes loading. The other handlers only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ShowAdmob : MonoBehaviour {
	private BannerView bannerView;
	private InterstitialAd interstitial;
	public string adUnitID;
	public string interUnitID;

	private bool isLoadedBanner;
	int onoffAdmob;

	
	private static ShowAdmob mInstance = null;
	
	/// <summary>
	/// If Awake has not run yet, this searches the scene; it returns null when no ShowAdmob exists.
	/// </summary>
	public static ShowAdmob Instance {
		get {
			if (mInstance == null) {
				mInstance =  FindObjectOfType(typeof (ShowAdmob)) as ShowAdmob;
			}
			
			return mInstance;
		}
	}
	
	/// <summary>
	/// A duplicate destroys its whole GameObject, so any other components on that object are
	/// destroyed with it.
	/// </summary>
	void Awake () {
		if (mInstance)
		{
			Destroy(this.gameObject);
		}
		else
		{
			mInstance = this;
			DontDestroyOnLoad(this.gameObject); 
		}
	}

	void Start () {
		
		// isLoadedBanner is set only in HandleAdLoaded, so the surviving instance requests a
		// banner here.
		if (!isLoadedBanner) {
			RequestBanner();
		} 
		

	}
	

	void Update () {
	}

	/// <summary>
	/// hideBanner and showBanner need RequestBanner to have created bannerView first.
	/// </summary>
	public void hideBanner() {
		bannerView.Hide();
	}

	public void showBanner() {
		bannerView.Show();
	}

	public void RequestBanner() {
		bannerView = new BannerView(adUnitID, AdSize.SmartBanner, AdPosition.Bottom);
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Load a banner ad.
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}

	
	public void RequestInterstitial() {
		interstitial = new InterstitialAd(interUnitID);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		interstitial.LoadAd(createAdRequest());
	}


	private AdRequest createAdRequest() {

		return new AdRequest.Builder().Build();
	}


	public void DestroyInter() {
		interstitial.Destroy();
	}


	/// <summary>
	/// Integer Random.Range excludes max, so the ad shows with chance 1 in (max - min); (0, 3)
	/// picks 0, 1 or 2 and shows only on 0. If nothing is loaded, a new load starts, which shows on
	/// load only if isShowInter is set. RequestInterstitial must have run first.
	/// </summary>
	public void ShowInterstitial(int min, int max) {
		if (interstitial.IsLoaded()) {
			int chosen = Random.Range(min, max);

			if (chosen == min) {	
				interstitial.Show();
				RequestInterstitial();
			}
			
		} else {
			RequestInterstitial();
		}
	}

	/// <summary>
	/// Shows whenever an interstitial is loaded; otherwise it starts a new load.
	/// </summary>
	public void ShowInterstitial2() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			RequestInterstitial();
		} else {
			RequestInterstitial();
		}
	}
	#region Banner callback handlers
	
	/// <summary>
	/// Marks the banner loaded and shows it.
	/// </summary>
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
		isLoadedBanner = true;
		bannerView.Show();
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	/// <summary>
	/// Shows the interstitial at once if a caller asked for one, clears the request and starts
	/// loading the next.
	/// </summary>
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
		if (GameContext.isShowInter) {
			interstitial.Show();
			GameContext.isShowInter = false;
			RequestInterstitial();
		}
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
}
