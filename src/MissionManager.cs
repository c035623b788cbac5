/*
 * Runs the mission screen. On start it records a screen view, prepares the mission data's check
 * boxes, shows the banner, opens the scene transition and reveals each wall button that the app
 * settings flag as present. Every frame it advances the fade manager in Update and draws it in
 * OnGUI. OnClick_CostumeButton and OnClick_SpeedHelp are a pair: the first shows the speed help
 * overlay and locks the return button and every mission entry, and the second undoes exactly those
 * changes. The two wall handlers each record a view, then initialize and present their wall.
 */
using UnityEngine;

public class MissionManager : MonoBehaviour
{
    void Awake() {
	}

	// Use this for initialization
    void Start()
    {
        // Records a view of this screen. Assumes a "DornelioController" object exists in the scene.
        GameObject.Find("DornelioController").GetComponent<AnalyticsController>().trackView("Mission");
        // ミッションデータ初期化
        MissionData missionData = MissionData.GetInstance();
        // Runs before any button can be pressed, so the check boxes exist by the time the player
        // interacts with the screen.
        missionData.SetCheckBoxObject();
        // バナー表示
        ADGUnitySDK2.showADG();

        // 遷移エフェクト
        GameObject.Find("SceneChange").GetComponent<SceneChangeManager>().Open();
        AppSetting setting = GameObject.Find("AppSetting").GetComponent<AppSetting>();
        // A wall button starts hidden and becomes usable only when its sprite, collider and button
        // are all enabled. The collider is what lets touches reach it, so enabling only the sprite
        // would show a button that can't be pressed.
        if (setting.isPresentGamefeatWall == true) {
            GameObject wallButton = GameObject.Find("WallButton1");
            wallButton.GetComponent<UISprite>().enabled = true;
            wallButton.GetComponent<BoxCollider>().enabled = true;
            wallButton.GetComponent<UIButton>().enabled = true;
        }
        if (setting.isPresentAmoAdWall == true) {
            GameObject wallButton = GameObject.Find("WallButton2");
            wallButton.GetComponent<UISprite>().enabled = true;
            wallButton.GetComponent<BoxCollider>().enabled = true;
            wallButton.GetComponent<UIButton>().enabled = true;
        }
    }

    // Update is called once per frame
	void Update ()
	{
        // フェードマネージャーの更新
		FadeManager.GetInstance().Update();
	}

    void OnGUI()
    {
        // フェードマネージャーの描画
        FadeManager.GetInstance().RenderOnGUI();
    }

    // ゲーム選択に戻る
    public void OnClick_ReturnButton()
    {
        // The transition plays its close effect and then leads to the scene named "GamePlay".
        GameObject.Find("SceneChange").GetComponent<SceneChangeManager>().Close("GamePlay");
    }

    // 衣装ボタン
    public void OnClick_CostumeButton()
    {
        // The overlay is shown by enabling its sprite, collider and button together, the same
        // pattern the wall buttons use.
        GameObject obj = GameObject.Find("SpeedHelp");
        obj.GetComponent<UISprite>().enabled = true;
        obj.GetComponent<BoxCollider>().enabled = true;
        obj.GetComponent<UIButton>().enabled = true;

        // 戻るボタンの無効化
        GameObject returnButton = GameObject.Find("ReturnButton");
        returnButton.GetComponent<BoxCollider>().enabled = false;
        returnButton.GetComponent<UIButton>().enabled = false;

        // Mission objects are found by a two-digit index starting at 1, so i = 3 gives "Mission03"
        // and i = 12 gives "Mission12". Every index up to MissionNum must match an object in the
        // scene, or the collider lookup fails.
        for (int i = 1; i <= MissionData.GetInstance().MissionNum; ++i) {
            GameObject mission = GameObject.Find("Mission" + i.ToString("00"));
            mission.GetComponent<BoxCollider>().enabled = false;
        }
    }

    // スピード説明を消す
    public void OnClick_SpeedHelp()
    {
        GameObject obj = GameObject.Find("SpeedHelp");
        obj.GetComponent<UISprite>().enabled = false;
        obj.GetComponent<BoxCollider>().enabled = false;
        obj.GetComponent<UIButton>().enabled = false;

        GameObject returnButton = GameObject.Find("ReturnButton");
        returnButton.GetComponent<BoxCollider>().enabled = true;
        returnButton.GetComponent<UIButton>().enabled = true;
        

        // Re-enables the colliders that OnClick_CostumeButton disabled.
        for (int i = 1; i <= MissionData.GetInstance().MissionNum; ++i) {
            GameObject mission = GameObject.Find("Mission" + i.ToString("00"));
            mission.GetComponent<BoxCollider>().enabled = true;
        }
    }

    public void OnClick_GameFeatWallButton() {
        GameObject.Find("DornelioController").GetComponent<AnalyticsController>().trackView("Button_Mission_AdGameFeatWall");
        GameFeatController controller = GameObject.Find("DornelioController").GetComponent<GameFeatController>();
        // Initialize is called again on every click, just before the wall is presented.
        controller.Initialize();
        controller.PresentWall();
    }

    public void OnClick_AmoAdWallButton() {
        GameObject.Find("DornelioController").GetComponent<AnalyticsController>().trackView("Button_Mission_AdAmoAdWall");
        AmoAdController controller = GameObject.Find("DornelioController").GetComponent<AmoAdController>();
        controller.Initialize();
        controller.PresentWall();
    }
}
