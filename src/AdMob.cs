/*
 * Wraps the Google Mobile Ads banner and interstitial for BelleNor. Each request builds the ad
 * object, attaches this class's logging handlers and starts a load with the request from
 * createAdRequest. An interstitial shows at most once per request. Closing it or a failed load
 * destroys it and requests it again with the stored ID, until too many failures stop
 * interstitials.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

	public class AdMob
	{
	
		/// <summary>
		/// Null until RequestBanner runs; BelleNor checks it before showing or hiding the banner.
		/// </summary>
		public BannerView bannerView;	

		private InterstitialAd interstitial;
	
		/// <summary>
		/// True once the current interstitial has been shown; every new request resets it.
		/// </summary>
		private bool interstitialShowed = false;
		
		/// <summary>
		/// Nothing here clears this flag, so once set, ShowInterstitial refuses for the lifetime of
		/// this object.
		/// </summary>
		private bool interstitialStopped = false;
		
		private int interstitialFailedCounter = 0;
		
		private string interstitialID;
			
		public void RequestBanner(string adID, AdSize adSize, AdPosition adPosition)
		{
                this.bannerView = new BannerView(adID, adSize, adPosition);
                this.bannerView.AdLoaded += this.HandleAdLoaded;
                this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
                this.bannerView.AdOpened += this.HandleAdOpened;
                this.bannerView.AdClosing += this.HandleAdClosing;
                this.bannerView.AdClosed += this.HandleAdClosed;
                this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
                this.bannerView.LoadAd(createAdRequest());
		}
	
		/// <summary>
		/// Handlers are attached before LoadAd so the new object's load result reaches them.
		/// </summary>
		public void RequestInterstitial(string adID )
		{

			interstitialID = adID;
			this.interstitial = new InterstitialAd(adID);

			this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
			this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
			this.interstitial.AdOpened += this.HandleInterstitialOpened;
			this.interstitial.AdClosing += this.HandleInterstitialClosing;
			this.interstitial.AdClosed += this.HandleInterstitialClosed;
			this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;
			
			this.interstitial.LoadAd(createAdRequest());
			interstitialShowed = false;

		}

		/// <summary>
		/// Needs an earlier RequestInterstitial, because it destroys the current ad before
		/// requesting again with the saved ID.
		/// </summary>
		public void ReinitializeInterstitial() {
			this.interstitial.Destroy();
			this.RequestInterstitial(interstitialID);
			interstitialShowed = false;
		} 
	
		private AdRequest createAdRequest()
		{
			AdRequest request = new AdRequest.Builder().AddExtra("color_bg", "9B30FF").Build();
			return request;
		}
	
		/// <summary>
		/// Returns true if the ad is shown now or was already shown for this request. A loaded,
		/// unshown ad gives true and is marked shown; an ad that is not loaded gives false; if
		/// stopped and never shown, it returns false.
		/// </summary>
		public bool ShowInterstitial()
		{
			if (!interstitialShowed && !interstitialStopped) {
				if (interstitial.IsLoaded()) {
					interstitial.Show();
					interstitialShowed = true;
					return true;
				} else{
					Debug.Log("Interstitial is not ready yet.");	
					return false;
				}
			}
			Debug.Log("Interstitial already showed");
			return interstitialShowed;
		}
		
		public void HandleAdLoaded(object sender, EventArgs args)
		{
			Debug.Log("HandleAdLoaded event received.");
		}



		public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
		{
			Debug.Log("HandleFailedToReceiveAd event received with message: "
				+ args.Message);
		}

		public void HandleAdOpened(object sender, EventArgs args)
		{
			Debug.Log("HandleAdOpened event received");
		}
	
		void HandleAdClosing(object sender, EventArgs args)
		{
			Debug.Log("HandleAdClosing event received");
		}
	
		public void HandleAdClosed(object sender, EventArgs args)
		{
			Debug.Log("HandleAdClosed event received");
		}
		
		public void HandleAdLeftApplication(object sender, EventArgs args)
		{
			Debug.Log("HandleAdLeftApplication event received");
		}
	
		public void HandleInterstitialLoaded(object sender, EventArgs args)
		{
			Debug.Log("HandleInterstitialLoaded event received.");
		}
	
		public void HandleInterstitialFailedToLoad(object sender,
		                                            AdFailedToLoadEventArgs args)
		{
			Debug.Log("HandleInterstitialFailedToLoad event received with message: "
				+ args.Message);
			Debug.Log(args.ToString());
			// Post-increment compares the old count, so values 0 to 19 each reload (20 retries)
			// and the 21st failure stops interstitials; nothing here resets the counter.
			if (interstitialFailedCounter ++ < 20) {
					ReinitializeInterstitial();
			} else {
				interstitialStopped = true;
			}
		}
	

		public void HandleInterstitialOpened(object sender, EventArgs args)
		{
			Debug.Log("HandleInterstitialOpened event received");
		}
	
		void HandleInterstitialClosing(object sender, EventArgs args)
		{
			Debug.Log("HandleInterstitialClosing event received");
		}
	
		public void HandleInterstitialClosed(object sender, EventArgs args)
		{
			Debug.Log("HandleInterstitialClosed event received");
			// Reloads right after closing so the next ShowInterstitial has a fresh ad.
			ReinitializeInterstitial();
		}
	
		public void HandleInterstitialLeftApplication(object sender, EventArgs args)
		{
			Debug.Log("HandleInterstitialLeftApplication event received");
		}
	}
