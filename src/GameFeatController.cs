/*
 * Drives an Android ad SDK through Unity's Java bridge. Initialize captures the current Activity
 * and activates the plugin. It must run first, because the presenting methods and the pause branch
 * use the plugin and activity handles it stores. On pause the icon ads are stopped and hidden. On
 * resume the handles are rebuilt, the SDK is activated again, and the icons are restarted and
 * shown.
 */
using UnityEngine;

public class GameFeatController : MonoBehaviour {
	private DornelioSetting setting;
	AndroidJavaClass unityPlayer;
	AndroidJavaObject activity;	
	AndroidJavaClass plugin;
	AndroidJavaClass iconPlugin;
	AndroidJavaClass iconUnityPlayer;
	AndroidJavaObject iconActivity;	

	// Use this for initialization
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	}

	public void Initialize () {
		// AndroidJavaClassのインスタンスを生成
		unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		// 今Unity上で動いているActivityを取得
		activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		  // The plugin handle is a static Java class, and every later call passes the stored
		  // Activity to it.
		  plugin = new AndroidJavaClass ("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");

		plugin.CallStatic ("activateGF", activity, true, true, true);
	}
	
	public void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus) {
			
			plugin.CallStatic("stopIconAd", activity);
			plugin.CallStatic("invisibleIconAd",activity);
		}
		else {
			// The handles are rebuilt on resume, so the SDK is reactivated with the Activity that
			// is current at that moment.
			unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			// 今Unity上で動いているActivityを取得
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			plugin = new AndroidJavaClass ("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
			
			plugin.CallStatic ("activateGF", activity, true, true, true);

			plugin.CallStatic("startIconAd", activity);
			plugin.CallStatic("visibleIconAd",activity);
		}
	}


	public void PresentWall () {
		// A new Java controller object is created on each call and shown with the stored Activity.
		AndroidJavaObject controller = new AndroidJavaObject ("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		controller.Call ("show", activity);		
	}	

	/// <summary>
	/// Each argument must be an int[] with at least four values, which are passed in order to
	/// setIconAd. Any other type fails the foreach cast, and a shorter array throws
	/// IndexOutOfRangeException. initIconAd runs before the list and loadIconAd after it.
	/// </summary>
	public void PresentIcon(params object[] arg) {

		plugin.CallStatic ("initIconAd", activity);
		foreach (int[] element in arg) {
			plugin.CallStatic ("setIconAd", activity,element[0],element[1],element[2],element[3]);
		}
		plugin.CallStatic ("loadIconAd", activity);
	}

	public void PresentFullScreen (int num) {
		plugin.CallStatic ("setPopupProbability", 1);
		plugin.CallStatic ("loadPopupAd", activity, "Main Camera");
	}

	public void SetIconVisible (bool isVisible) {
		// True shows the icon ads and false hides them, without stopping or reloading them.
		if (isVisible == true) {
			plugin.CallStatic ("visibleIconAd", activity);
		} else {
			plugin.CallStatic ("invisibleIconAd", activity);
		}
	}

	//Unityの関数呼び出し
	void didShowGameFeat(string msg) {
	}
	void didCloseGameFeat(string msg) {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
