/*
 * Wraps the Lobi SDK bridges for accounts, rankings and screen recording, and keeps three
 * recording options as flags. The flags start false in Awake. Initialize turns on each one whose
 * PlayerPrefs key REC, MIC or CAMERA holds 1, the setters change them, and save writes them back
 * as 1 or 0. Recording starts or stops only while REC is on, and pausing the app stops it. The
 * callback methods here only log their message.
 */
using UnityEngine;
using Beltelio.Lobi.SDK;

public class lobiController : MonoBehaviour {
	private float micVolume;
	private float gameSoundVolume;
	private bool isRec;
	private bool isUseRecCamera;
	private bool isUseRecMic;

	void Awake () {
		isRec = false;
		isUseRecCamera = false;
		isUseRecMic = false;
	}
	void Start () {
	}
	//Lobi
	public void Initialize () {
		LobiCoreBridge.SetupPopOverController (100, 100, LobiCoreBridge.PopOverArrowDirection.Left);
		// A flag is only turned on here, never off, so a saved 0 leaves its current value in
		// place.
		if (PlayerPrefs.HasKey("REC") == true && PlayerPrefs.GetInt("REC") == 1) {
			isRec = true;
		}
		if (PlayerPrefs.HasKey ("MIC") == true && PlayerPrefs.GetInt ("MIC") == 1) {
			isUseRecMic = true;
		}
		if (PlayerPrefs.HasKey ("CAMERA") == true && PlayerPrefs.GetInt ("CAMERA") == 1) {
			isUseRecCamera = true;
		}

	}

	/// <summary>
	/// When the SDK reports it is not ready, an account is created with the fixed base name;
	/// otherwise nothing happens.
	/// </summary>
	public void isReady () {
		if (LobiCoreBridge.IsReady()) {
			
		} else {
			CreateUserAccount ("neko");
		}
	}

	void Update () {
			
	}

	public void OnApplicationPause (bool pauseStatus) {
		if (pauseStatus) {
			StopRecording();
		} else {
		}
	}
	//Lobiランキング
	public void CreateUserAccount (string name) {
		// The reply is addressed by name to the method CreateUserAccountCallBack on an object
		// named DornelioController.
		LobiCoreAPIBridge.SignupWithBaseName("DornelioController","CreateUserAccountCallBack",name);
	}

	private void CreateUserAccountCallBack (string message) {

		Debug.Log (message);
	}
	
	public void SendRanking (string rankingName, int score) {
		LobiRankingAPIBridge.SendRanking("DornelioController", "SendRankingCallBack", rankingName, score);
	}
	
	private void SendRankingCallBack(string message) {
		Debug.Log (message);
	}
	
	public void GetRanking (string rankingName) {
		LobiRankingAPIBridge.GetRanking("DornelioController", "GetRankingCallBack", rankingName, LobiRankingAPIBridge.RankingRange.All, LobiRankingAPIBridge.RankingCursorOrigin.Self, 10, 10);
	}
	
	private void GetRankingCallBack (string message) {
		Debug.Log (message);
	}
	
	public void GetRankingList (string rankingName) {
		LobiRankingAPIBridge.GetRankingList("DornelioController", "GetRankingListCallBack", LobiRankingAPIBridge.RankingRange.All);
	}
	
	private void GetRankingListCallBack (string message) {
		Debug.Log (message);
	}
	
	/// <summary>
	/// isReady runs first, so an account is requested when the SDK is not ready before the ranking
	/// view opens.
	/// </summary>
	public void PresentRanking () {
		isReady ();
		LobiRankingBridge.PresentRanking();
	}
	
	public void PresentProfile () {
		LobiCoreBridge.PresentProfile();
	}
	//Lobrec
	public void StartRecording () {
		Debug.Log (isRec + ":" + isUseRecMic +":" + isUseRecCamera);
		if (isRec == true) {
			if (isUseRecCamera == true) {
					LobiRecBridge.SetLiveWipeStatus (LobiRecBridge.LiveWipeStatus.InCamera);
					
					// The wipe's right edge sits 100 units in from the screen width divided by
					// Density.Value; for example, 640 / 2 − 100 = 220.
					LobiRecBridge.SetWipePositionX (Screen.width/Density.Value - 100);
					LobiRecBridge.SetWipePositionY (0);
					LobiRecBridge.SetWipeSquareSize (100);
			} else {
					LobiRecBridge.SetLiveWipeStatus (LobiRecBridge.LiveWipeStatus.None);
			}
			// The mic follows its own flag and is set separately from the camera wipe.
			LobiRecBridge.SetMicEnable (isUseRecMic);
			LobiRecBridge.SetMicVolume(1.0f);
			LobiRecBridge.SetGameSoundVolume(0.2f);
			Debug.Log ("start recoding");
			LobiRecBridge.SetCapturePerFrame (2);
			LobiRecBridge.StartCapturing ();
		}
	}
	
	public void StopRecording () {
		if (isRec == true) {
			LobiRecBridge.StopCapturing();
		}
	}
	
	public void PresentLobiPost (string title, string description, int score, string category) {
		LobiRecBridge.PresentLobiPost(title,description,score,category);
	}
	
	public void PresentLobiPlay () {
		LobiRecBridge.PresentLobiPlay();
	}
	
	
	//Lobtalk
	public void PresentPrivateChatGroup () {
	}
	
	public void PresentPublicChatGroup () {
	}

	public void CreateChatGroup (string groupID, string groupName) {
	}

	private void CreateChatGroupCallBack (string message) {
		Debug.Log (message);
	}
	
	//Callbackの定義
	private void MicEnableErrorCallBack (string message) {
		Debug.Log ("micEnableCallBack");
		Debug.Log (message);
	}

	public void setRecFlag (bool isUse) {
		isRec = isUse;
	}

	public void setUseRecCamera (bool isUse) {
		isUseRecCamera = isUse;
	}

	public void setUseRecMic (bool isUse) {
		isUseRecMic = isUse;
	}

	public bool getRecFlag () {
		return isRec;
	}

	public bool getRecMicFlag () {
		return isUseRecMic;
	}

	public bool getRecCameraFlag () {
		return isUseRecCamera;
	}

	/// <summary>
	/// Writes all three flags under the keys that Initialize reads, so a later Initialize restores
	/// any flag saved as on.
	/// </summary>
	public void save () {
		if (isRec == true) {
			PlayerPrefs.SetInt ("REC", 1);		
		} else {
			PlayerPrefs.SetInt ("REC",0);
		}

		if (isUseRecMic == true) {
			PlayerPrefs.SetInt ("MIC", 1);		
		} else {
			PlayerPrefs.SetInt ("MIC",0);
		}
		if (isUseRecCamera == true) {
			PlayerPrefs.SetInt ("CAMERA", 1);		
		} else {
			PlayerPrefs.SetInt ("CAMERA",0);
		}
	}

	public bool isRecSupport () {
		// This also requests an account when the SDK is not ready, before reporting whether
		// recording is supported.
		isReady();
		return LobiRecBridge.IsSupported();
	}
}
