/*
 * Holds the app's configuration strings in one component that persists across scene loads. The
 * first instance to wake is kept, and it fills every field in Awake; any later copy destroys its
 * GameObject. In Start it initializes the GameFeatController and AmoAdController found on the same
 * GameObject.
 */
using UnityEngine;

public class DornelioSetting : MonoBehaviour {



	public string appName;

	public string appVersion;

	public string appID;

	public string googleAnalyticsPropertyID;

	public string gameFeatAndroidMediaID;

	public string gameFeatiPhoneMediaID;

	public string appBankFelloAppID;

	public string amoAdAndroidGuidanceID;

	public string amoAdiphoneGuidanceID;

	public string amoAdIconAndroidGuidanceID;

	public string amoAdIconiphoneGuidanceID;

	public string lobiClientID;

	public string lobiClientSecret;


	/// <summary>
	/// The field is static, so it outlives any single scene and records which instance is kept.
	/// </summary>
	static DornelioSetting Instance = null;

	void Awake () {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			// A duplicate destroys its whole GameObject and returns before overwriting any field
			// or the frame rate.
			Destroy(this.gameObject);
			return;
		}

		//set frame
		Application.targetFrameRate = 30;

		// These assignments run after Inspector values are loaded, so they replace whatever was
		// entered there for the public fields.
		appName = "yokeneko";

		appVersion = "1.1.0";

		appID = "002";

		googleAnalyticsPropertyID = "YOUR_GOOGLE_ANALYTICS_PROPERTY_ID";

		gameFeatAndroidMediaID = "YOUR_GAMEFEAT_ANDROID_MEDIA_ID";
		
		gameFeatiPhoneMediaID = "YOUR_GAMEFEAT_IPHONE_MEDIA_ID";
		
		appBankFelloAppID = "YOUR_FELLO_APP_ID";
		
		amoAdAndroidGuidanceID = "YOUR_AMOAD_ANDROID_GUIDANCE_ID";
		
		amoAdiphoneGuidanceID = "YOUR_AMOAD_IPHONE_GUIDANCE_ID";
		
		amoAdIconAndroidGuidanceID = "YOUR_AMOAD_ICON_ANDROID_GUIDANCE_ID";
		
		amoAdIconiphoneGuidanceID = "YOUR_AMOAD_ICON_IPHONE_GUIDANCE_ID";
		
		lobiClientID = "YOUR_LOBI_CLIENT_ID";
		
		lobiClientSecret = "YOUR_LOBI_CLIENT_SECRET";

	}

	public void Initialize () {
		// Both controllers must be on this GameObject; if either is missing, GetComponent returns
		// null and the call throws.
		GetComponent<GameFeatController>().Initialize();
		GetComponent<AmoAdController>().Initialize();
	}

	// Use this for initialization
	void Start () {
		Initialize ();
	}
	
	// Update is called once per frame
	void Update () {		
	}
}
