/*
 * Shows the result screen's six buttons on entry; the static ResultButtonEnable toggles all of
 * them together, and Twitter starts a token request through Singleton<SysemTwitter>.
 */
using UnityEngine;

namespace Scene {
	public class ResultScene : SceneBase {
		
		public ResultScene() {
			
		}

		public void Initialize(GamePlayManager gameManager) {
			ResultButtonEnable(true);
		}
		public void Update(){

		}
		public void OnGUI(){

		}

		public void Twitter() {
			// Only the request token step is started here; what follows is left to SysemTwitter.
			Singleton<SysemTwitter>.I.GetRequestToken();
		}

		/// <summary>
		/// For each of ReviewButton, TwitterButton, LineButton, LobiButton, GParaButton and
		/// TitleButton, the sprite, UIButton and BoxCollider get the same value, so false both
		/// hides the buttons and stops their clicks. Being static, it can be called without a
		/// ResultScene instance.
		/// </summary>
		public static void ResultButtonEnable(bool enable) {
			
			GameObject reviewBtn = GameObject.Find("ReviewButton");
			reviewBtn.GetComponent<UISprite>().enabled = enable;
			reviewBtn.GetComponent<UIButton>().enabled = enable;
			reviewBtn.GetComponent<BoxCollider>().enabled = enable;
			
			GameObject twitterBtn = GameObject.Find("TwitterButton");
			twitterBtn.GetComponent<UISprite>().enabled = enable;
			twitterBtn.GetComponent<UIButton>().enabled = enable;
			twitterBtn.GetComponent<BoxCollider>().enabled = enable;
			
			GameObject lineBtn = GameObject.Find("LineButton");
			lineBtn.GetComponent<UISprite>().enabled = enable;
			lineBtn.GetComponent<UIButton>().enabled = enable;
			lineBtn.GetComponent<BoxCollider>().enabled = enable;
			
			GameObject lobiBtn = GameObject.Find("LobiButton");
			lobiBtn.GetComponent<UISprite>().enabled = enable;
			lobiBtn.GetComponent<UIButton>().enabled = enable;
			lobiBtn.GetComponent<BoxCollider>().enabled = enable;

			GameObject gParaButton = GameObject.Find("GParaButton");
			gParaButton.GetComponent<UISprite>().enabled = enable;
			gParaButton.GetComponent<UIButton>().enabled = enable;
			gParaButton.GetComponent<BoxCollider>().enabled = enable;
			
			GameObject titleBtn = GameObject.Find("TitleButton");
			titleBtn.GetComponent<UISprite>().enabled = enable;
			titleBtn.GetComponent<UIButton>().enabled = enable;
			titleBtn.GetComponent<BoxCollider>().enabled = enable;
			
		}
	}
}
