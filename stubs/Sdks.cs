// Stand-ins for the phone SDKs that are not here: the ADG banner (ADGUnitySDK2), GoogleAnalytics,
// FelloPush local notifications, the AMoAd trigger (APUnityPlugin), the share sheet (SocialPost),
// the Twitter sign-in and post plugin (SysemTwitter) and the device's screen density (Density).
// Each logs what it would do.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ADGUnitySDK2 {
	public static void showADG () {
		Engine.Log ("[ADG] banner shown");
	}

	public static void hideADG () {
		Engine.Log ("[ADG] banner hidden");
	}
}

public class GoogleAnalytics : MonoBehaviour {
	public void trackView (string propertyID, string appName, string appVersion, string title) {
		Engine.Log ("[GoogleAnalytics] view " + title + " (" + propertyID + ", " + appName + " " + appVersion + ")");
	}
}

/// <summary>Keeps the scheduled local notifications by label.</summary>
public class FelloPush : MonoBehaviour {
	public Dictionary<string, DateTime> scheduled = new Dictionary<string, DateTime> ();

	public void SetNotificationsEnabled (bool enabled) {
		Engine.Log ("[FelloPush] notifications " + (enabled ? "on" : "off"));
	}

	public void ScheduleLocalNotification (string message, DateTime date, string label) {
		scheduled[label] = date;
		Engine.Log ("[FelloPush] " + label + " at " + date.ToString ("yyyy-MM-dd HH:mm:ss") + ": " + message);
	}

	public void CancelLocalNotification (string label) {
		scheduled.Remove (label);
		Engine.Log ("[FelloPush] " + label + " cancelled");
	}
}

public static class APUnityPlugin {
	public static void pushTrigger (string triggerName, string guidanceID, bool isTest) {
		Engine.Log ("[AMoAd] trigger " + guidanceID);
	}
}

public static class SocialPost {
	public static void twitter (string text, string imagePath) {
		Engine.Log ("[SocialPost] twitter: " + text + " " + imagePath + (File.Exists (imagePath) ? "" : " (no image there)"));
	}
}

/// <summary>No Twitter here: a PIN signs in, and a post writes its image under persistentDataPath.</summary>
public class SysemTwitter {
	private bool signedIn;

	public bool GetRequestToken () {
		if (signedIn) return true;
		Engine.Log ("[Twitter] the PIN page opens");
		return false;
	}

	public bool GetAccessToken (string pin) {
		if (string.IsNullOrEmpty (pin)) {
			Engine.Log ("[Twitter] no PIN: refused");
			return false;
		}
		signedIn = true;
		Engine.Log ("[Twitter] signed in");
		return true;
	}

	public bool PostTweetMedia (string text, byte[] image) {
		if (!signedIn) {
			Engine.Log ("[Twitter] not signed in: post refused");
			return false;
		}
		File.WriteAllBytes (Path.Combine (Application.persistentDataPath, "tweet.png"), image);
		Engine.Log ("[Twitter] posted: " + text);
		return true;
	}
}

public static class Density {
	public static float Value { get { return 2f; } }
}
