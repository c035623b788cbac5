using UnityEngine;

public class AnalyticsController : MonoBehaviour {
	private static GoogleAnalytics analytics;


	// Use this for initialization
	void Awake () {
		analytics = GetComponent<GoogleAnalytics>();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Reads IDs from a DornelioSetting on this GameObject; analytics is static and set by the
	/// latest Awake.
	/// </summary>
	public void trackView (string title) {

		DornelioSetting setting = GetComponent<DornelioSetting>();
		analytics.trackView(setting.googleAnalyticsPropertyID ,setting.appName, setting.appVersion, title);

	}
}
