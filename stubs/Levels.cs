// Stand-in for the game's Unity levels (no scene files here): builds, by level name, the objects
// that the scripts look up, with their components, children, tags, inspector values and button
// handlers. Art is blank placeholder textures; each AudioClip has a name. NGUI widgets sit on
// layer 5 (UI), where no trigger overlaps are checked.
using UnityEngine;

public static class Levels {

	public static void Build (string name) {
		switch (name) {
		case "Startup": Startup (); break;
		case "GamePlay": GamePlay (); break;
		case "Mission": Mission (); break;
		case "CostumeChange": CostumeChange (); break;
		case "Result": Result (); break;
		// An unknown level name only logs here. Engine.LoadLevel has already torn down the old
		// objects by this point, so the level is left empty. Unity instead logs an error and keeps
		// the current scene.
		default: Engine.Log ("[Engine] no level " + name); break;
		}
	}

	static void Startup () {
		GameObject controller = new GameObject ("DornelioController");
		controller.transform.position = new Vector3 (0.5f, 0.5f, 0f);
		controller.AddComponent<DornelioSetting> ();
		controller.AddComponent<GameFeatController> ();
		controller.AddComponent<AmoAdController> ();
		controller.AddComponent<GUITexture> ().enabled = false;
		controller.AddComponent<AnalyticsController> ();
		controller.AddComponent<GoogleAnalytics> ();
		controller.AddComponent<FelloController> ();
		controller.AddComponent<FelloPush> ();
		controller.AddComponent<lobiController> ();
		controller.AddComponent<Twitter> ();
		new GameObject ("StartupManager").AddComponent<StartupManager> ();
	}

	static void GamePlay () {
		GameObject manager = new GameObject ("GameManager");
		GamePlayManager gamePlay = manager.AddComponent<GamePlayManager> ();
		gamePlay.TitleBGM = Clip ("TitleBGM");
		gamePlay.GameBGM = Clip ("GameBGM");
		gamePlay.FeverBGM = Clip ("FeverBGM");
		gamePlay.StartSE = Clip ("StartSE");
		gamePlay.FishSE = Clip ("FishSE");
		gamePlay.GoldFishSE = Clip ("GoldFishSE");
		gamePlay.HitSE = Clip ("HitSE");
		manager.AddComponent<TitleButtonManager> ();

		GameObject player = new GameObject ("Player");
		Player cat = player.AddComponent<Player> ();
		cat.texture1 = Blank ("neko");
		cat.texture2 = Blank ("neko_damage");
		cat.texture3 = Blank ("neko_fever");
		player.AddComponent<BoxCollider> ().isTrigger = true;
		Child ("Neko", player).AddComponent<SkinnedMeshRenderer> ();
		Sprite ("Toy", false, "toy").AddComponent<UISpriteAnimation> ().enabled = false;

		Enemy enemy = new GameObject ("EnemyMove").AddComponent<Enemy> ();
		enemy.SHOT_DELTA_TIME_ARRAY = new float[] { 1.2f, 1.0f, 0.8f, 0.6f };
		enemy.SHOT_FISH_RATE_ARRAY = new int[] { 30, 25, 20, 15 };
		enemy.DIFFICULT_CHANGE_ARRAY = new float[] { 100f, 300f, 600f, 0f };
		enemy.bulletPrefab = Prefab ("Bullet", "Untagged");
		enemy.fishPrefab = Prefab ("Fish", "Item");
		enemy.GoldFishPrefab = Prefab ("GoldFish", "Item2");

		new GameObject ("ScoreManager").AddComponent<ScoreManager> ().RunSpeedTable = new float[] { 0.21f, 0.23f, 0.25f, 0.27f, 0.29f, 0.31f };
		SceneChange ();
		new GameObject ("AppSetting").AddComponent<AppSetting> ();
		GameObject sound = new GameObject ("SoundManager");
		sound.AddComponent<SoundManager> ();
		Child ("BGM", sound).AddComponent<AudioSource> ();
		Child ("SE1", sound).AddComponent<AudioSource> ();
		foreach (string stage in new string[] { "Road", "RightWall", "LeftWall" }) {
			GameObject g = new GameObject (stage);
			g.AddComponent<Stage> ();
			g.AddComponent<MeshRenderer> ();
		}
		GameObject camera = new GameObject ("Main Camera");
		camera.transform.position = new Vector3 (0f, 1.4f, -3.25f);
		Animator animator = camera.AddComponent<Animator> ();
		animator.SetMotion ("StartGame", 2f, new Vector3 (0f, 2f, -2.5f));
		animator.SetMotion ("isAnimation", 0.3f, new Vector3 (0.1f, 0f, 0f), new Vector3 (-0.1f, 0f, 0f), new Vector3 ());

		Button ("StartButton", manager, "OnClick_StartButton", false, "start");
		Button ("RankingButton", manager, "OnClick_RankingButton", false, "ranking");
		Button ("MovieButton", manager, "OnClick_MovieButton", false, "movie");
		Button ("MissionButton", manager, "OnClick_MissionButton", false, "mission");
		Button ("CostumeButton", manager, "OnClick_CostumeButton", false, "costume");
		Button ("WallButton1", manager, "OnClick_GameFeatWallButton", false, "wall_gamefeat");
		Button ("WallButton2", manager, "OnClick_AmoAdWallButton", false, "wall_amoad");
		Button ("BGMButton", manager, "OnClick_BGMButton", false, "BGM_ON");
		Button ("SEButton", manager, "OnClick_SEButton", false, "SE_ON");
		Button ("SpeedLevel", manager, "OnClick_SpeedButton", true, "icon_speed_1");
		Button ("SpeedHelp", manager, "OnClick_SpeedHelp", false, "speed_help");
		Button ("HowToPlay", manager, "OnClick_HowToPlay", false, "howtoplay");
		Button ("RecOnButton", manager, "OnClick_RecOnButton", false, "on_off");
		Button ("RecOffButton", manager, "OnClick_RecOffButton", false, "off_on");
		Button ("RecMicOnButton", manager, "OnClick_RecMicOnButton", false, "on_off");
		Button ("RecMicOffButton", manager, "OnClick_RecMicOffButton", false, "off_on");
		Button ("RecCameraOnButton", null, null, false, "on_off");
		Button ("RecCameraOffButton", null, null, false, "off_on");
		Button ("ConfigStartButton", manager, "OnClick_ConfigStartButton", false, "config_start");
		foreach (string sprite in new string[] { "LifeUpInformation", "FishUp", "SpecialSell", "Life1", "Life2", "Dot", "m", "RecConfigPanel" }) {
			Sprite (sprite, false, sprite);
		}
		for (int i = 1; i <= 7; i++) {
			Sprite ("Score" + i, false, "0");
		}
	}

	static void Mission () {
		GameObject manager = new GameObject ("MissionManager");
		manager.AddComponent<MissionManager> ();
		SceneChange ();
		for (int i = 1; i <= 21; i++) {
			Sprite ("CheckBox" + i.ToString ("00"), true, "mission_check_off");
			MissionRow (i).AddComponent<BoxCollider> ();
		}
		Button ("ReturnButton", manager, "OnClick_ReturnButton", true, "return");
		Button ("CostumeButton", manager, "OnClick_CostumeButton", true, "costume");
		Button ("SpeedHelp", manager, "OnClick_SpeedHelp", false, "speed_help");
		Button ("WallButton1", manager, "OnClick_GameFeatWallButton", false, "wall_gamefeat");
		Button ("WallButton2", manager, "OnClick_AmoAdWallButton", false, "wall_amoad");
	}

	static void CostumeChange () {
		GameObject manager = new GameObject ("CostumeManager");
		manager.AddComponent<CostumeManager> ().CostumeTextures = new Texture[] { Blank ("neko"), Blank ("neko_costume1"), Blank ("neko_costume2") };
		SceneChange ();
		Button ("CostumeButton", manager, "OnClick_CostumeButton", true, "costume");
		Button ("ReturnButton", manager, "OnClick_ReturnButton", true, "return");
	}

	static void Result () {
		GameObject manager = new GameObject ("ResultManager");
		manager.AddComponent<ResultButtonManager> ();
		SceneChange ();
		foreach (string button in new string[] { "Review", "Twitter", "Line", "Lobi", "GPara", "Title" }) {
			Button (button + "Button", manager, "OnClick_" + button + "Button", false, button.ToLower ());
		}
		Button ("PinCodeSubmitButton", manager, "OnClick_TwitterPinCodeSubmitButton", false, "submit");
		Sprite ("PopupWindow", false, "popup");
		Label ("PinCodeInformation", "PIN");
		GameObject input = Sprite ("InputPinCode", false, "input");
		input.AddComponent<BoxCollider> ().enabled = false;
		UIInput field = input.AddComponent<UIInput> ();
		field.enabled = false;
		field.label = Label ("PinCode", string.Empty);
		Ui ("Texture").AddComponent<UITexture> ();
		for (int i = 1; i <= 21; i++) {
			MissionRow (i);
		}
	}

	static GameObject Ui (string name) {
		GameObject g = new GameObject (name);
		g.layer = 5;
		return g;
	}

	static GameObject Sprite (string name, bool shown, string spriteName) {
		GameObject g = Ui (name);
		UISprite sprite = g.AddComponent<UISprite> ();
		sprite.spriteName = spriteName;
		sprite.enabled = shown;
		return g;
	}

	static GameObject Button (string name, GameObject target, string handler, bool shown, string spriteName) {
		GameObject g = Sprite (name, shown, spriteName);
		UIButton button = g.AddComponent<UIButton> ();
		button.target = target;
		button.functionName = handler;
		button.enabled = shown;
		g.AddComponent<BoxCollider> ().enabled = shown;
		return g;
	}

	static UILabel Label (string name, string text) {
		UILabel label = Ui (name).AddComponent<UILabel> ();
		label.text = text;
		label.enabled = false;
		return label;
	}

	/// <summary>Mission rows are spaced in y, Mission01 at the top.</summary>
	static GameObject MissionRow (int i) {
		GameObject row = Sprite ("Mission" + i.ToString ("00"), true, "mission_" + i.ToString ("00"));
		row.transform.position = new Vector3 (0f, 1f - i * 0.1f, 0f);
		return row;
	}

	static GameObject Child (string name, GameObject parent) {
		GameObject g = new GameObject (name);
		g.parent = parent;
		return g;
	}

	static void SceneChange () {
		GameObject g = new GameObject ("SceneChange");
		g.AddComponent<SceneChangeManager> ();
		g.AddComponent<MeshRenderer> ();
	}

	static GameObject Prefab (string name, string tag) {
		GameObject g = new GameObject (name, false);
		g.tag = tag;
		g.AddComponent<Bullet> ();
		g.AddComponent<BoxCollider> ();
		return g;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static Texture2D Blank (string name) {
		return new Texture2D (64, 64) { name = name };
	}
}
