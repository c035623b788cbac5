/*
 * Plays the opening camera move: calls ADGUnitySDK2.hideADG, hides the HowToPlay button, fires the
 * camera Animator's StartGame trigger, then advances GameState once the camera passes a set
 * position.
 */
using UnityEngine;

namespace Scene {
	public class OpeningAnimationScene : SceneBase {

		private GameObject howToPlay;

		public GameObject HowToPlay {
			get {
				if(howToPlay == null){
					howToPlay = GameObject.Find("HowToPlay");
				}
				return howToPlay;
			}
		}

		private Transform cameraTransform;
		
		public Transform CameraTransform {
			get {
				if(cameraTransform == null){
					cameraTransform = GameObject.Find("Main Camera").GetComponent<Transform>();
				}
				return cameraTransform;
			}
		}
		
		public OpeningAnimationScene() {
			
		}

		public void Initialize(GamePlayManager gameManager) {

			ADGUnitySDK2.hideADG();

			HowToPlay.GetComponent<UISprite>().enabled = false;
			HowToPlay.GetComponent<UIButton>().enabled = false;
			HowToPlay.GetComponent<BoxCollider>().enabled = false;
			
			GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("StartGame");
		}

		public void Update(){
			
			// Both bounds must hold, y at or above 3.3 and z at or below -5.5; from the title
			// position (0, 1.4, -3.25) the camera has to rise and move back to get there.
			if(CameraTransform.position.y >= 3.3f){
				if(CameraTransform.position.z <= -5.5f){
					GamePlayManager gameManager = GameObject.Find("GameManager").GetComponent<GamePlayManager>();
					gameManager.GameState = gameManager.GameState + 1;
				}
			}
		}

		public void OnGUI() {
			
			
		}

		/// <summary>
		/// Advances GameState the same way as Update, for use as a callback.
		/// </summary>
		public void CameraAnimation_CallBack_PrepareGamePlay() {
			
			GamePlayManager gameManager = GameObject.Find("GameManager").GetComponent<GamePlayManager>();
			gameManager.GameState = gameManager.GameState + 1;
		}
	}
}
