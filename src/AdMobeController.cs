using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Single scene-surviving instance reached through static ShowInterstitial calls. It shows a top
/// banner and one reusable interstitial that is reloaded after every show request.
/// </summary>
public class AdMobeController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the static methods work only once this component's Awake has run.
	/// </summary>
	static AdMobeController inst;

	[SerializeField]
	string idBaner;
	[SerializeField]
	string idInterstitial;

	BannerView bannerView;
	InterstitialAd interstitial;

	bool showIntafterLoad;
	bool isInterstitialLoading;
	System.Action onClosed;

	void Awake() {
		DontDestroyOnLoad (gameObject);
		inst = this;
	}

	// Use this for initialization
	void Start ()
	{
		RequestBanner ();
		InitInterstitial ();
	}

	private void RequestBanner() {
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView (idBaner, AdSize.SmartBanner, AdPosition.Top);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();

		bannerView.AdFailedToLoad += HandleAdFailedToLoad;

		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	void InitInterstitial()
	{
		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(idInterstitial);
		this.interstitial.AdLoaded += HandleInterstitialAdLoaded;
		this.interstitial.AdClosed += HandleInterstitialAdClosed;
		this.interstitial.AdFailedToLoad += HandleInterstitialAdFailedToLoad;

		this.LoadInterstitial ();
	}

	private void LoadInterstitial() {
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();

		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		isInterstitialLoading = true;
	}

	/// <summary>
	/// If the ad is ready, show it and start fetching the next one at once. Otherwise fetch one and
	/// show it when it loads.
	/// </summary>
	void InterstitialShow()
	{
		if (this.interstitial.IsLoaded ()) {
			this.interstitial.Show ();
			LoadInterstitial ();
		} else {
			LoadInterstitial ();
			showIntafterLoad = true;
		}
	}

	/// <summary>
	/// Only one callback is kept: a second request before the ad closes replaces the first, and the
	/// replaced one never runs.
	/// </summary>
	void InterstitialShow(System.Action onComplete) {
		onClosed = onComplete;
		InterstitialShow ();
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print("Interstitial Failed to load: " + args.Message);
	}

	public void HandleInterstitialAdLoaded(object sender, System.EventArgs args)
	{
		isInterstitialLoading = false;

		// Cleared after the call so one load shows at most one ad.
		if (showIntafterLoad) {
			InterstitialShow ();
		}
		showIntafterLoad = false;
	}

	public void HandleInterstitialAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		HandleAdFailedToLoad (sender, args);

		// No ad comes for a waiting request, so its callback runs now.
		if (showIntafterLoad) {
			showIntafterLoad = false;
			HandleInterstitialAdClosed (sender, args);
		}
	}
	
	public void HandleInterstitialAdClosed(object sender, System.EventArgs args)
	{
		// Runs the callback once per close, then drops it so a later close does not run it again.
		if (onClosed != null) {
			onClosed ();
			onClosed = null;
		}
	}

	public static void ShowInterstitial() {
		inst.InterstitialShow ();
	}
	public static void ShowInterstitial(System.Action onComplete) {
		inst.InterstitialShow (onComplete);
	}
}
