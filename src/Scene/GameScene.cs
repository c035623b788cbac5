/*
 * Starts a play round: lets the player move, shows the life, toy and seven-digit score sprites,
 * and starts recording where the controller supports it. Each Update then grows the score through
 * ScoreManager.AddLength.
 */
using UnityEngine;

namespace Scene {
    public class GameScene : SceneBase {

        private ScoreManager score;

        /// <summary>
        /// Looks up the ScoreManager object on first use and reuses it afterwards.
        /// </summary>
        public ScoreManager Score {
            get {
                if (score == null) {
                    score = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
                }
                return score;
            }
        }

        public GameScene() {
            
        }

        public void Initialize(GamePlayManager gameManager) {

            GameButtonEnable(true);

            Player player = GameObject.Find("Player").GetComponent<Player>();

            int life = player.life;

            player.isMove = true;

            // Only a life of 1 or 2 enables life sprites here; any other value leaves both sprites
            // as they were.
            if (life == 1) {
                GameObject.Find("Life1").GetComponent<UISprite>().enabled = true;
            }else if (life == 2) {
                GameObject.Find("Life1").GetComponent<UISprite>().enabled = true;
                GameObject.Find("Life2").GetComponent<UISprite>().enabled = true;
            } 

            GameObject toy = GameObject.Find("Toy");
            toy.GetComponent<UISprite>().enabled = true;
            toy.GetComponent<UISpriteAnimation>().enabled = true;

            GameObject.Find("Dot").GetComponent<UISprite>().enabled = true;
            GameObject.Find("m").GetComponent<UISprite>().enabled = true;


            // The score sprites are named Score1 to Score7, so i is shifted by one.
            for (int i = 0; i < 7; i++) {
                int index = i + 1;
                GameObject.Find("Score" + index).GetComponent<UISprite>().enabled = true;
            }

            lobiController controller = GameObject.Find("DornelioController").GetComponent<lobiController>();

            if (controller.isRecSupport()) {
                controller.StartRecording();
            }
        }

		public void Update(){
			// Called each time this scene updates, so the length grows with the number of frames
			// played.
			Score.AddLength();
		}
		public void OnGUI(){

		}

        public void GameButtonEnable(bool enable) {
        }


    }
}
