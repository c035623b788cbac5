/*
 * Sets up the title screen: shows the menu buttons (the two wall buttons only as AppSetting
 * allows) and the BGM and SE toggles, resets Player, Enemy, camera and score, and starts the title
 * BGM. It then runs a daily cycle on two saved yyyy-MM-dd dates: ENTRY_NOTIFICATION, the day
 * pushes were last scheduled, and SPECIAL_SELL_DAY, the day the sale is shown.
 */
using UnityEngine;
using System;

namespace Scene {
    public class TitleScene : SceneBase {

        private string ENTRY_NOTIFICATION = "ENTRY_NOTIFICATION";

        public TitleScene() {

        }

        public void Initialize(GamePlayManager gameManager) {

            SetTitleRenderObject("StartButton", true);
            SetTitleRenderObject("RankingButton", true);
            SetTitleRenderObject("MovieButton", true);
            SetTitleRenderObject("MissionButton", true);
            SetTitleRenderObject("CostumeButton", true);

            AppSetting appSetting = GameObject.Find("AppSetting").GetComponent<AppSetting>();
            SetTitleRenderObject("WallButton1", appSetting.isPresentGamefeatWall);
            SetTitleRenderObject("WallButton2", appSetting.isPresentAmoAdWall);

            GameObject.Find("LifeUpInformation").GetComponent<UISprite>().enabled = true;
            SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
            SetTitleRenderObject("BGMButton", true);
            SetTitleRenderObject("SEButton", true);

            if (!soundManager.GetBGMFlag()) {
                GameObject.Find("BGMButton").GetComponent<UISprite>().spriteName = "BGM_OFF";
            }

            if (!soundManager.GetSEFlag()) {
                GameObject.Find("SEButton").GetComponent<UISprite>().spriteName = "SE_OFF";
            }

            GameObject.Find("Player").GetComponent<Player>().Initialize();
            GameObject.Find("EnemyMove").GetComponent<Enemy>().Initialize();
            // Puts the camera back at the title position that OpeningAnimationScene's Update later
            // compares against.
            GameObject.Find("Main Camera").GetComponent<Transform>().position = new Vector3(0f, 1.4f, -3.25f);

            GameObject.Find("ScoreManager").GetComponent<ScoreManager>().Initialize();

            gameManager.SetTitleBGM();
            soundManager.PlaySound(SoundManager.SOUND_CHANNEL.SOUND);

            // Today at midnight, so the day differences below come out as whole multiples of 86400
            // seconds.
            DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            string entryDay = SaveManager.GetString(ENTRY_NOTIFICATION);
            // Tomorrow at 20:00 local time, when the first push is set to fire.
            DateTime entryNotify = now.AddDays(1);
            entryNotify = entryNotify.AddHours(20);

            bool isDay = false;


            if (entryDay == string.Empty) {
                isDay = true;
            }else {
                DateTime push = DateTime.ParseExact(entryDay, "yyyy-MM-dd", null);
                DateTime pushDay = new DateTime(push.Year, push.Month, push.Day, 0, 0, 0);
                // Zero when today is exactly two days after the saved entry day: entry on day D
                // gives a negative span on D+1, zero on D+2 and positive after.
                TimeSpan span = now - pushDay.AddDays(2);

                if (span.TotalSeconds >= 0) {
                    isDay = true;

                    // Only the exact day D+2 stores today as the sale day; a later first visit
                    // reschedules the pushes but starts no sale.
                    if (span.TotalSeconds == 0) {
                        SaveManager.Save("SPECIAL_SELL_DAY", now.ToString("yyyy-MM-dd"));
                    }
                }
            }

            string sellDay = SaveManager.GetString("SPECIAL_SELL_DAY");

            if (sellDay != string.Empty) {
                DateTime push = DateTime.ParseExact(sellDay, "yyyy-MM-dd", null);
                DateTime pushDay = new DateTime(push.Year, push.Month, push.Day, 0, 0, 0);
                TimeSpan span = now - pushDay;

                // The sale banner and isSpecialSell apply only when the stored sale day is today.
                if (span.TotalSeconds == 0) {
                    GameObject.Find("SpecialSell").GetComponent<UISprite>().enabled = true;
                    GameObject.Find("Player").GetComponent<Player>().isSpecialSell = true;
                }
            }

            if (isDay) {

                // Seconds from now until tomorrow 20:00: at 18:00 today this is 26 hours, 93600
                // seconds, and the later pushes add one and two days.
                TimeSpan time = entryNotify - DateTime.Now;
                int sec = (int)time.TotalSeconds;

                FelloController controller = GameObject.Find("DornelioController").GetComponent<FelloController>();
                controller.setPushSchedule("明日は特売日ニャ！今日ログインすれば明日はライフ＋１！タイムセールで大漁ゲットニャ！", "PREPARE_SPECIAL_SELL", sec);
				controller.setPushSchedule("今日の特売日終了まであとわずかニャ！タイムセール延長で大漁ゲットのチャンスニャ！",
                                            "SPECIAL_SELL_DAY", sec + 86400);
				// CHECK_RANKING is removed before it is set again; the other two keys are set
				// without a removal.
				controller.removePushSchedule("CHECK_RANKING");
				controller.setPushSchedule("そろそろランキングをチェックしてみるかニャ？",
                                            "CHECK_RANKING", sec + 86400 * 2);
                // Stores today as the new entry day, which restarts the two-day wait checked
                // above.
                SaveManager.Save(ENTRY_NOTIFICATION, DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }
        public void Update(){

        }
        public void OnGUI(){
            
        }

        public static void SetTitleRenderObject(string gameObjectName, bool value) {

            GameObject gObj = GameObject.Find(gameObjectName);
            gObj.GetComponent<UISprite>().enabled = value;
            gObj.GetComponent<UIButton>().enabled = value;
            gObj.GetComponent<BoxCollider>().enabled = value;
        }

    }
}
