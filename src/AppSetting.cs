using UnityEngine;

/// <summary>
/// Promotion flags fetched once by GamePlayManager.DownLoad; one instance is kept across scene
/// loads and later copies destroy themselves.
/// </summary>
public class AppSetting : MonoBehaviour {

	public bool isGetPresent = false;

	public bool isPresentAmoAdWall = false;

	public bool isPresentGamefeatWall = false;

	static AppSetting Instance = null;

	void Awake () {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy(this.gameObject);
		}
	}
}
