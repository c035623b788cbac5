/*
 * Prepares the recording settings screen: logs a "Game" view, shows the main, Mic and Camera
 * on/off button pairs with the config panel and start button, paints each pair from the
 * lobiController flags, then starts the game BGM. Every pair is found by the names
 * Rec{str}OnButton and Rec{str}OffButton, with an empty str for the main pair. The static helpers
 * share that naming: one sets visibility of both buttons, the other two mark one button as chosen
 * and leave only the other clickable.
 */
using UnityEngine;

namespace Scene {
    public class GameSettingScene : SceneBase {

        public GameSettingScene() {

        }

        public void Initialize(GamePlayManager gameManager) {

            GameObject.Find("DornelioController").GetComponent<AnalyticsController>().trackView("Game");



            // An empty str targets RecOnButton and RecOffButton, the main recording toggle.
            RecButtonRenderController("", true);
            RecButtonRenderController("Mic", true);
            RecButtonRenderController("Camera", true);

            GameObject.Find("RecConfigPanel").GetComponent<UISprite>().enabled = true;

            GameObject configStartButton = GameObject.Find("ConfigStartButton");
            configStartButton.GetComponent<UISprite>().enabled = true;
            configStartButton.GetComponent<UIButton>().enabled = true;
            configStartButton.GetComponent<BoxCollider>().enabled = true;


            GameObject.Find("RecConfigPanel").GetComponent<UISprite>().enabled = true;

            lobiController controller = GameObject.Find("DornelioController").GetComponent<lobiController>();

            // Pairs are painted only after they were made visible above, so the sprite choice
            // reflects the saved flag.
            if (controller.getRecFlag()) {
                RecButtonOn("");
				Debug.Log("rec on");
            }else {
                RecButtonOff("");
				Debug.Log("rec off");
            }

            if (controller.getRecMicFlag()) {
                RecButtonOn("Mic");
            }else {
                RecButtonOff("Mic");
            }

            if (controller.getRecCameraFlag()) {
                RecButtonOn("Camera");
            }else {
                RecButtonOff("Camera");
            }
			
			// Runs after the flag check and overrides the Camera state set there: neither Camera
			// button accepts clicks, and the off button gets the off_off sprite.
			GameObject RecCameraOnButton = GameObject.Find("RecCameraOnButton");
			RecCameraOnButton.GetComponent<UIButton>().enabled = false;
			RecCameraOnButton.GetComponent<BoxCollider>().enabled = false;
			
			GameObject RecCameraOffButton = GameObject.Find("RecCameraOffButton");
			RecCameraOffButton.GetComponent<UISprite>().spriteName = "off_off";
			RecCameraOffButton.GetComponent<UIButton>().enabled = false;
			RecCameraOffButton.GetComponent<BoxCollider>().enabled = false;

			gameManager.SetGameBGM();
		}

		public void Update(){

		}
		public void OnGUI(){

		}

		/**
		 * ゲーム設定シーン内にあるボタンのレンダリング状態を操作するメソッド
		 * 本メソッドではboolで処理可能な部分を記述する。
		 * 
		 * @param str OnボタンとOffボタンがそれぞれ呼ぶ前に必要な文字列
		 * @param enable レンダリング状態を設定する。
		 */
        public static void RecButtonRenderController(string str, bool enable) {
            // Sprite, UIButton and BoxCollider are set together, so a hidden button also stops
            // receiving clicks.
            GameObject onBtn = GameObject.Find("Rec" + str + "OnButton");
            onBtn.GetComponent<UISprite>().enabled = enable;
            onBtn.GetComponent<UIButton>().enabled = enable;
            onBtn.GetComponent<BoxCollider>().enabled = enable;

            GameObject offBtn = GameObject.Find("Rec" + str + "OffButton");
            offBtn.GetComponent<UISprite>().enabled = enable;
            offBtn.GetComponent<UIButton>().enabled = enable;
            offBtn.GetComponent<BoxCollider>().enabled = enable;
			
            // Hiding any pair also resets the Mic and Camera pairs through RecButtonOff, which
            // changes their sprite names and clickability but not whether their sprites are shown.
            if (!enable) {
                RecButtonOff("Mic");
                RecButtonOff("Camera");
            }
        }

		/**
		 * ゲーム設定シーン内にあるボタンの状態を操作するメソッド
		 * 
		 * @param str OnボタンとOffボタンがそれぞれ呼ぶ前に必要な文字列
		 */
        public static void RecButtonOn(string str) {

            // The On button shows on_on and stops taking clicks, so only the Off button can change
            // the state.
            GameObject onBtn = GameObject.Find("Rec" + str + "OnButton");
            onBtn.GetComponent<UISprite>().spriteName = "on_on";
            onBtn.GetComponent<UIButton>().enabled = false;
            onBtn.GetComponent<BoxCollider>().enabled = false;

            GameObject offBtn = GameObject.Find("Rec" + str + "OffButton");
            offBtn.GetComponent<UISprite>().spriteName = "off_off";
            offBtn.GetComponent<UIButton>().enabled = true;
            offBtn.GetComponent<BoxCollider>().enabled = true;
        }

		/**
		 * ゲーム設定シーン内にあるボタンの状態を操作するメソッド
		 * 
		 * @param str OnボタンとOffボタンがそれぞれ呼ぶ前に必要な文字列
		 */
		public static void RecButtonOff(string str) {

            // Mirror of RecButtonOn: the Off button is shown as chosen and locked, and the On
            // button is clickable again.
            GameObject onBtn = GameObject.Find("Rec" + str + "OnButton");
            onBtn.GetComponent<UISprite>().spriteName = "on_off";
            onBtn.GetComponent<UIButton>().enabled = true;
            onBtn.GetComponent<BoxCollider>().enabled = true;

            GameObject offBtn = GameObject.Find("Rec" + str + "OffButton");
            offBtn.GetComponent<UISprite>().spriteName = "off_on";
            offBtn.GetComponent<UIButton>().enabled = false;
            offBtn.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
