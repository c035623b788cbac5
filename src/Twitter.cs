/*
 * Shows or hides the PIN code popup in a single call. The window sprite, information label, submit
 * button, input field and PIN label all get the same enabled value. Start and Update have empty
 * bodies.
 */
using UnityEngine;


public class Twitter : MonoBehaviour
{
	public bool isPinCodeInput;
	string PinCode;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}
	
	public void InputPinCode( bool enable){
		GameObject PopupWindow = GameObject.Find ("PopupWindow"); 
		PopupWindow.GetComponent<UISprite> ().enabled = enable;
		GameObject PinCodeInformation = GameObject.Find ("PinCodeInformation"); 
		PinCodeInformation.GetComponent<UILabel> ().enabled = enable;
	
		// 決定ボタンの表示切り替え
		GameObject PinCodeSubmitButton = GameObject.Find ("PinCodeSubmitButton"); 
		// The button's UIButton, BoxCollider and UISprite switch together, so it cannot be hit
		// while hidden.
		PinCodeSubmitButton.GetComponent<UIButton> ().enabled = enable;
		PinCodeSubmitButton.GetComponent<BoxCollider> ().enabled = enable;
		PinCodeSubmitButton.GetComponent<UISprite> ().enabled = enable;
		
		GameObject InputPinCode = GameObject.Find ("InputPinCode"); 
		InputPinCode.GetComponent<UISprite> ().enabled = enable;
		InputPinCode.GetComponent<BoxCollider> ().enabled = enable;
		InputPinCode.GetComponent<UIInput> ().enabled = enable;
		
		GameObject PinCodeLabel = GameObject.Find ("PinCode"); 
		PinCodeLabel.GetComponent<UILabel> ().enabled = enable;		
	}

}
