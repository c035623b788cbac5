using UnityEngine;
using System.Collections;

/// <summary>
/// Touch-driven image button for the AMoAd wall; Update does nothing until RequestWWW has loaded
/// the image and set isLoad.
/// </summary>
public class AmoAdController : MonoBehaviour {
	private DornelioSetting setting;
	private bool isLoad;
	public enum BUTTON_STATUS { NONE = -1, UP, DOWN, END, CANCEL, };
	private WWW request;
	private BUTTON_STATUS buttonStatusNext = BUTTON_STATUS.NONE;
	public BUTTON_STATUS buttonStatus;
	AndroidJavaClass plugin;
	AndroidJavaClass unityPlayer;
	AndroidJavaObject activity;	
	// Use this for initialization
	void Awake () {
		isLoad =false;
	}
	
	// Use this for initialization
	void Start () {
	}


	public void Initialize () {
		setting = GetComponent<DornelioSetting>();
		plugin = new AndroidJavaClass ("com.amoad.amoadsdk.unity.WallPlugin");
			unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	}
	

	// Update is called once per frame
	void Update () {
		
		if (isLoad == false) {
			return;
		}
		// This pass reads only the first touch and queues the next state; buttonStatus itself
		// changes in the loop below, except when CANCEL goes back to UP.
		switch (buttonStatus) {
		case BUTTON_STATUS.UP:
				
				if (Input.touchCount > 0) {
					
					Touch t = Input.GetTouch(0);
					if (t.phase == TouchPhase.Began) {
						if (guiTexture.HitTest(t.position)) {
							buttonStatusNext = BUTTON_STATUS.DOWN;
						}
					}
				}
				break;
			case BUTTON_STATUS.DOWN:
				if (Input.touchCount > 0) {
					
					Touch t = Input.GetTouch(0);
					if (t.phase == TouchPhase.Moved) {
						if (!guiTexture.HitTest(t.position)) {
							buttonStatusNext = BUTTON_STATUS.CANCEL;
						}
					}
					else if (t.phase == TouchPhase.Ended) {
						if (guiTexture.HitTest(t.position )) {
							buttonStatusNext = BUTTON_STATUS.END;
						}
					}
				}
			break;
			case BUTTON_STATUS.CANCEL:
			buttonStatus = BUTTON_STATUS.UP;
			break;
			case BUTTON_STATUS.END:
			buttonStatusNext = BUTTON_STATUS.UP;
			break;
		}
		// Applies queued transitions until none remain, so each state's action runs once, on the
		// frame it is entered. UP is entered this way a frame after END, and entering it fires the
		// AMoAd trigger; CANCEL goes back to UP above without it.
		while (buttonStatusNext != BUTTON_STATUS.NONE) {
			buttonStatus = buttonStatusNext;
			buttonStatusNext = BUTTON_STATUS.NONE;
			switch (buttonStatus) {
			case BUTTON_STATUS.DOWN:
				Debug.Log("DOWN");
				break;
			case BUTTON_STATUS.CANCEL:
				Debug.Log("CANCEL");
				break;
			case BUTTON_STATUS.END:
				Debug.Log ("END");
				break;
			case BUTTON_STATUS.UP:
				Debug.Log ("UP");
				string amoAdGuidanceID = setting.amoAdiphoneGuidanceID;
				APUnityPlugin.pushTrigger("", amoAdGuidanceID, false);
				break;
			}
		}
	}

	public void StartGuideWall () {

	}

	/* 画像ロードの処理 */
	private IEnumerator RequestWWW (string[] message) {
		// message[1] is used as the image URL, so the comma-separated message from buttonReady
		// needs at least two fields.
		request = new WWW (message [1]);
		yield return request;
		if (request.error != null) {
			yield break;
		}
		guiTexture.texture = request.texture;			
		// Reduces to texture.width - Screen.width; a 200 px texture on a 640 px screen gives -440.
		// The height line works the same way.
		float width = -1.0f * Screen.width * (1.0f - (float)guiTexture.texture.width / Screen.width);
		float height = -1.0f * Screen.height * (1.0f - (float)guiTexture.texture.height / Screen.height);
		guiTexture.pixelInset = new Rect (Screen.width * 0.5f, Screen.height * 0.5f, width, height);
		// The image stays hidden; isLoad is what lets Update start reading touches.
		guiTexture.enabled = false;
		isLoad = true;
	}
	
	public void buttonReady (string message) {

		  string[] fields = message.Split(new char[] {','});
		  Debug.Log("message:"+message);
		
			StartCoroutine(RequestWWW(fields));
	}
	
	public void PresentImageButton (float x, float y) {


	}

	/// <summary>
	/// Uses plugin and activity set in Initialize, which must run first.
	/// </summary>
	public void PresentWall () {
			plugin.CallStatic ("showWall", activity);
		plugin.CallStatic ("SendConversion", activity);

	}
}
