// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): it serves no ads and sends
// nothing. A banner or interstitial loads when its ad unit id is set and fails with a message when
// it is empty; an interstitial stays loaded until it is shown or destroyed, and is closed at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ("Banner"), MediumRectangle = new AdSize ("MediumRectangle"),
			IABBanner = new AdSize ("IABBanner"), Leaderboard = new AdSize ("Leaderboard"), SmartBanner = new AdSize ("SmartBanner");
		readonly string name;
		AdSize (string name) { this.name = name; }
		public override string ToString () { return name; }
	}

	public class AdRequest
	{
		readonly Dictionary<string, string> extras;
		AdRequest (Dictionary<string, string> extras) { this.extras = extras; }
		public override string ToString () { return string.Join (",", extras.Select (e => e.Key + "=" + e.Value)); }

		public class Builder
		{
			readonly Dictionary<string, string> extras = new Dictionary<string, string> ();
			public Builder AddExtra (string key, string value) {
				extras[key] = value;
				return this;
			}
			public AdRequest Build () { return new AdRequest (extras); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public abstract class Ad
	{
		protected readonly string adUnitId;
		protected bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected Ad (string adUnitId) { this.adUnitId = adUnitId; }

		/// <summary>
		/// Unlike the real plug-in, which loads over the network and reports later, this raises
		/// AdLoaded or AdFailedToLoad before LoadAd returns.
		/// </summary>
		public void LoadAd (AdRequest request) {
			Debug.Log ("AdMob: " + GetType ().Name + " " + adUnitId + " requested (" + request + ")");
			loaded = !string.IsNullOrEmpty (adUnitId);
			if (loaded) AdLoaded?.Invoke (this, EventArgs.Empty);
			else AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
		}

		protected void Opened () {
			AdOpened?.Invoke (this, EventArgs.Empty);
			AdClosing?.Invoke (this, EventArgs.Empty);
			AdClosed?.Invoke (this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		/// <summary>
		/// The real plug-in creates a native banner view here; this constructor only logs, and
		/// keeps neither the size nor the position.
		/// </summary>
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base (adUnitId) {
			Debug.Log ("AdMob: banner " + adUnitId + ", " + adSize + " at " + position);
		}
		public void Show () { Debug.Log ("AdMob: banner shown"); }
		public void Hide () { Debug.Log ("AdMob: banner hidden"); }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd (string adUnitId) : base (adUnitId) { }
		public bool IsLoaded () { return loaded; }
		public void Show () {
			if (!loaded) return;
			loaded = false;
			Debug.Log ("AdMob: interstitial " + adUnitId + " shown");
			Opened ();
		}
		public void Destroy () { loaded = false; }
	}
}
