/*
 * Sizes a GUITexture against a 640 by 1136 reference layout and turns the first touch into button
 * transitions. Start centres the scaled texture on the object's x and y, read as fractions of the
 * screen. getButtonState reads the public buttonStatus and queues at most one transition, then
 * returns it; NONE means no change. UP goes to DOWN when a touch begins inside the texture. DOWN
 * goes to CANCEL when the touch moves outside, or to END when it is released inside. CANCEL and
 * END both go to UP.
 */
using UnityEngine;

public class GUITextureButton : MonoBehaviour {

	public enum BUTTON_STATUS { NONE = -1, UP, DOWN, END, CANCEL, };
	private BUTTON_STATUS buttonStatusNext = BUTTON_STATUS.NONE;
	public BUTTON_STATUS buttonStatus;

	private float centerPosX;
	private float centerPosY;

	const float BASE_SCREEN_WIDTH = 640.0f;
	const float BASE_SCREEN_HEIGHT = 1136.0f;

	// Use this for initialization
	void Start () {
		centerPosX = 0;
		centerPosY = 0;
		GUITexture texture = GetComponent<GUITexture>();		
		// Each scale is the screen size over the reference size; for example, a 1280 by 2272
		// screen gives 2 on both axes.
		float scaleX = Screen.width / BASE_SCREEN_WIDTH;
		float scaleY = Screen.height / BASE_SCREEN_HEIGHT;
		float beforeX = Screen.width * gameObject.transform.position.x;
		float beforeY = Screen.height * gameObject.transform.position.y;
		float pixelX = beforeX - ((texture.texture.width * scaleX) * 0.5f);
		float pixelY = beforeY - ((texture.texture.height * scaleY) * 0.5f);
		// This reduces to the scaled texture width minus Screen.width. At scale 2, a
		// 100-pixel-wide texture at x 0.5 gives beforeX 640, pixelX 540 and bottomWidth 200 − 1280
		// = −1080.
		float bottomWidth = -pixelX - (Screen.width - (beforeX + (texture.texture.width *scaleX ) * 0.5f ));
		// Likewise, this is the scaled texture height minus Screen.height.
		float bottomHeight = -pixelY - (Screen.height - (beforeY + (texture.texture.height * scaleY ) * 0.5f ));
		texture.pixelInset = new Rect (pixelX,
		                               pixelY,
		                               bottomWidth, bottomHeight);
	}
	
	// Update is called once per frame
	void Update () {
	}
	

	
	public BUTTON_STATUS getButtonState (GUITexture texture) {
		
		
		switch (buttonStatus) {
		case BUTTON_STATUS.UP:
				
				if (Input.touchCount > 0) {
					
					Touch t = Input.GetTouch(0);
					if (t.phase == TouchPhase.Began) {
						if (texture.HitTest(t.position)) {
							buttonStatusNext = BUTTON_STATUS.DOWN;
						}
					}
				}
				break;
			case BUTTON_STATUS.DOWN:
				if (Input.touchCount > 0) {
					
					Touch t = Input.GetTouch(0);
					if (t.phase == TouchPhase.Moved) {
						if (!texture.HitTest(t.position)) {
							buttonStatusNext = BUTTON_STATUS.CANCEL;
						}
					}
					else if (t.phase == TouchPhase.Ended) {
						if (texture.HitTest(t.position )) {
							buttonStatusNext = BUTTON_STATUS.END;
						}
					}
				}
			break;
			case BUTTON_STATUS.CANCEL:
			buttonStatusNext = BUTTON_STATUS.UP;
			break;
			case BUTTON_STATUS.END:
			buttonStatusNext = BUTTON_STATUS.UP;
			break;
		}
		BUTTON_STATUS ret = buttonStatusNext;
		// The queue is cleared before returning, so each transition is reported once.
		buttonStatusNext = BUTTON_STATUS.NONE;
		return ret;
	}
}
