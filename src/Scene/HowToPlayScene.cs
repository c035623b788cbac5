/*
 * Shows the HowToPlay sprite and makes it clickable when the scene starts, finding that object on
 * first use and caching it.
 */
using UnityEngine;

namespace Scene {
	public class HowToPlayScene : SceneBase {
		
		private GameObject howToPlay;
		
		public GameObject HowToPlay {
			get {
				if(howToPlay == null){
					howToPlay = GameObject.Find("HowToPlay");
				}
				return howToPlay;
			}
		}
		
		public HowToPlayScene() {
			
		}

		public void Initialize(GamePlayManager gameManager) {
			
			HowToPlay.GetComponent<UISprite>().enabled = true;
			HowToPlay.GetComponent<UIButton>().enabled = true;
			HowToPlay.GetComponent<BoxCollider>().enabled = true;
		}
		
		public void Update(){

		}
		public void OnGUI(){
			
		}
	}
}
