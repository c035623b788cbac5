/*
 * Fades the screen to black over FadeTime seconds after stopping the player, then moves the game
 * manager to its next state.
 */
using UnityEngine;

namespace Scene {
	public class GameOver : SceneBase {

		private Texture2D BlackTexture;

		float FadeAlpha;

		public float FadeTime;//Fadeにかかる時間を保持する変数

		public GameOver(){

		}

		public void Initialize(GamePlayManager gameManager){

			if(BlackTexture == null){
				// Built once and kept across Initialize calls; GUI.color tints it black when
				// drawn, so only the alpha decides what shows.
				BlackTexture = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,false);
				BlackTexture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0,false);
				BlackTexture.SetPixel(0,0,Color.white);
				BlackTexture.Apply();
			}

			FadeAlpha = 0f;
			// Reset on every Initialize: 2 seconds at 60 fps adds about 0.0083 alpha per frame, so
			// the fade takes about 120 frames.
			FadeTime = 2f;

			GameObject.Find("Player").GetComponent<Player>().isMove = false;
		}
		public void Update(){
			// Steps by the frame's time, so the fade takes FadeTime seconds.
			FadeAlpha += Time.deltaTime / FadeTime;

			if(FadeAlpha >= 1){
				GamePlayManager gameManager = GameObject.Find("GameManager").GetComponent<GamePlayManager>();
				gameManager.GameState = gameManager.GameState + 1;
			}
		}
		public void OnGUI(){
			GUI.color = new Color(0,0,0,FadeAlpha);
			GUI.DrawTexture(new Rect(0f,0,Screen.width,Screen.height),BlackTexture);
		}

	}
}
