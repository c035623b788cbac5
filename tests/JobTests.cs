// One test for each thing the game does, played as a player would.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from GameTest's constructor, so statics are reset, GAME_DATA names a new
/// temporary folder and LOBI_REC_SUPPORTED is cleared; Dispose then fails the test if Engine.Errors
/// holds anything.
/// </summary>
public class JobTests : GameTest {

	[Fact]
	public void Launch_SchedulesTestPushesKeepsSettingsAndLoadsGamePlay () {
		// Only one frame is run, so these asserts require Startup to hand over to GamePlay and
		// apply its settings within that first frame.
		Engine.LoadLevel ("Startup");
		Frames (1);
		Assert.Equal ("GamePlay", Engine.Level);
		Assert.Equal (30, Application.targetFrameRate);
		// The keys are sorted first so the check does not hang on the dictionary's order.
		Assert.Equal (new[] { "test3", "test4" }, Get<FelloPush> ("DornelioController").scheduled.Keys.OrderBy (k => k));
		Assert.Equal ("002", Get<DornelioSetting> ("DornelioController").appID);
		Assert.True (Logged ("GameFeatUnityPlugin.activateGF"));
		Assert.True (Logged ("new com.amoad.amoadsdk.unity.WallPlugin"));
	}

	[Fact]
	public void Title_ShowsButtonsPlaysBgmAndResetsTheRun () {
		Launch ();
		Assert.All (new[] { "StartButton", "RankingButton", "MovieButton", "MissionButton", "CostumeButton", "BGMButton", "SEButton", "LifeUpInformation" }, name => Assert.True (Shown (name), name));
		Assert.False (Shown ("FishUp"));
		Assert.Equal ("icon_speed_1", Sprite ("SpeedLevel"));
		// Resources.Load names a texture by its file name without the folder, so only the bare
		// name is compared, and either road texture is accepted.
		Assert.Contains (Get<MeshRenderer> ("Road").material.mainTexture.name, new[] { "jimen_as", "jimen_tuti" });
		Assert.Equal ("TitleBGM", BGM.clip.name);
		Assert.True (BGM.isPlaying);
		Assert.Equal (GamePlayManager.GAME_STATE.TITLE, Manager.GameState);
		Assert.Equal (-3.25f, GameObject.Find ("Main Camera").transform.position.z);
		Assert.Equal (10f, GameObject.Find ("EnemyMove").transform.position.z);
		Assert.True (Logged ("[GoogleAnalytics] view Title"));
		Assert.True (Logged ("[ADG] banner shown"));
		// Beyond the test3 and test4 pushes scheduled at startup, the title adds exactly three
		// more labels.
		Assert.Equal (3, Get<FelloPush> ("DornelioController").scheduled.Keys.Count (k => k != "test3" && k != "test4"));
	}

	[Fact]
	public void PromotionFlags_RevealWallButtonsOnTitleAndMissions () {
		Promotion ("1", "1");
		Launch ();
		Frames (1);
		Assert.True (Shown ("WallButton1"));
		Assert.True (Shown ("WallButton2"));
		Tap ("MissionButton");
		Until (() => Engine.Level == "Mission");
		Frames (1);
		Assert.True (Shown ("WallButton1"));
		Assert.True (Shown ("WallButton2"));
	}

	[Fact]
	public void Sound_ButtonsToggleSaveAndSwapIcons () {
		Launch ();
		Tap ("BGMButton");
		Assert.Equal ("BGM_OFF", Sprite ("BGMButton"));
		Assert.False (BGM.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("BGM"));
		Tap ("BGMButton");
		Assert.Equal ("BGM_ON", Sprite ("BGMButton"));
		Assert.True (BGM.isPlaying);
		Get<SoundManager> ("SoundManager").StopSound (SoundManager.SOUND_CHANNEL.SOUND);
		Assert.False (BGM.isPlaying);
		Tap ("SEButton");
		Assert.Equal ("SE_OFF", Sprite ("SEButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SE"));
	}

	[Fact]
	public void SpeedHelp_HidesTitleButtonsUntilTapped () {
		Launch ();
		Tap ("SpeedLevel");
		Assert.True (Shown ("SpeedHelp"));
		// Engine.Tap is asserted false directly rather than through Tap, which would fail the
		// test; while the help panel is shown the start button takes no tap.
		Assert.False (Engine.Tap ("StartButton"));
		Tap ("SpeedHelp");
		Assert.False (Shown ("SpeedHelp"));
		Assert.True (Shown ("StartButton"));
		Assert.False (Shown ("WallButton1"));
	}

	[Fact]
	public void RankingAndMovie_SignUpOnceThenPresent () {
		Launch ();
		Tap ("RankingButton");
		Tap ("RankingButton");
		// Two ranking taps sign up only once but show the rankings each time.
		Assert.Single (Engine.Lines, l => l.Contains ("signed up neko"));
		Assert.Equal (2, Engine.Lines.Count (l => l == "[Lobi] shows the rankings"));
		Tap ("MovieButton");
		Assert.True (Logged ("[LobiRec] shows Lobi play"));
	}

	[Fact]
	public void OfferWalls_OpenFromTitleAndIconAdsFollowPause () {
		Promotion ("1", "1");
		Launch ();
		Frames (1);
		Tap ("WallButton1");
		Assert.True (Logged ("GameFeatAppController.show"));
		Tap ("WallButton2");
		Assert.True (Logged ("WallPlugin.showWall"));
		Engine.Pause (true);
		Assert.True (Logged ("GameFeatUnityPlugin.stopIconAd"));
		Engine.Pause (false);
		Assert.True (Logged ("GameFeatUnityPlugin.startIconAd"));
		GameFeatController gameFeat = Get<GameFeatController> ("DornelioController");
		// The currentActivity in the expected line is the class name GetStatic gives the Java
		// object it returns, and Join prints the ints in invariant form separated by ", ".
		gameFeat.PresentIcon (new int[] { 1, 2, 3, 4 });
		gameFeat.PresentFullScreen (1);
		gameFeat.SetIconVisible (true);
		Assert.True (Logged ("setIconAd(com.unity3d.player.UnityPlayer.currentActivity, 1, 2, 3, 4)"));
		Assert.True (Logged ("loadPopupAd"));
		Assert.True (Logged ("GameFeatUnityPlugin.visibleIconAd"));
	}

	[Fact]
	public void AmoAdImageButton_LoadsImageAndTapFiresTrigger () {
		// The test server answers by the URL's path alone, so any host's /banner.png, here
		// ads.example, gets this PNG of a blank 200x100 texture.
		Files["/banner.png"] = new Texture2D (200, 100).EncodeToPNG ();
		Launch ();
		GUITexture image = Get<GUITexture> ("DornelioController");
		// missing.png has no entry in Files, so the server returns 404, GetByteArrayAsync fails
		// and the image is left without a texture.
		Engine.SendMessage ("DornelioController", "buttonReady", "x,http://ads.example/missing.png");
		Frames (151);
		Assert.Null (image.texture);
		Engine.SendMessage ("DornelioController", "buttonReady", "x,http://ads.example/banner.png");
		Frames (151);
		// FromPNG reads the width 200 back from the IHDR header that EncodeToPNG wrote.
		Assert.Equal (200, image.texture.width);
		// A press and a release in separate frames make one tap on the image, which then logs the
		// trigger.
		Engine.Touch (400, 600, TouchPhase.Began);
		Frames (1);
		Engine.Touch (400, 600, TouchPhase.Ended);
		Frames (2);
		Assert.True (Logged ("[AMoAd] trigger YOUR_AMOAD_IPHONE_GUIDANCE_ID"));
	}

	[Fact]
	public void StartRun_HidesTitleAndGoesToSettingsOnlyWhereLobiRecords () {
		Launch ();
		Tap ("StartButton");
		Assert.False (Shown ("StartButton"));
		Assert.False (Shown ("SpeedLevel"));
		Assert.Equal (GamePlayManager.GAME_STATE.OPENING_ANIMATION, Manager.GameState);
		Assert.Equal ("StartSE", SE.clip.name);

		// Fresh and a second Launch make a new start inside the same test; the data folder stays,
		// and with LOBI_REC_SUPPORTED set the start goes to the recording settings instead of the
		// opening.
		Fresh ();
		Environment.SetEnvironmentVariable ("LOBI_REC_SUPPORTED", "1");
		Launch ();
		Tap ("StartButton");
		Assert.Equal (GamePlayManager.GAME_STATE.GAME_SETTING, Manager.GameState);
	}

	[Fact]
	public void RecordingSettings_ToggleSaveAndGoOnToOpeningThenRecord () {
		Environment.SetEnvironmentVariable ("LOBI_REC_SUPPORTED", "1");
		Launch ();
		Tap ("StartButton");
		Assert.True (Shown ("RecConfigPanel"));
		Assert.Equal ("off_on", Sprite ("RecOffButton"));
		// Engine.Tap gives false for the camera switch, so it takes no tap on this screen.
		Assert.False (Engine.Tap ("RecCameraOnButton"));
		Tap ("RecOnButton");
		Tap ("RecMicOnButton");
		Assert.Equal ("on_on", Sprite ("RecOnButton"));
		Assert.Equal ("on_on", Sprite ("RecMicOnButton"));
		Tap ("ConfigStartButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("REC"));
		Assert.Equal (1, PlayerPrefs.GetInt ("MIC"));
		Assert.False (Shown ("RecConfigPanel"));
		Assert.False (Shown ("ConfigStartButton"));
		Assert.Equal (GamePlayManager.GAME_STATE.OPENING_ANIMATION, Manager.GameState);
		Until (() => Manager.GameState == GamePlayManager.GAME_STATE.HOWTOPLAY);
		Tap ("HowToPlay");
		Assert.True (Logged ("[LobiRec] Capturing True"));
		Assert.True (Logged ("[LobiRec] MicEnable True"));
	}

	[Fact]
	public void Opening_MovesCameraThenShowsHowToPlay () {
		Launch ();
		Tap ("StartButton");
		Assert.True (Logged ("[ADG] banner hidden"));
		Frames (30);
		Assert.Equal (GamePlayManager.GAME_STATE.OPENING_ANIMATION, Manager.GameState);
		// After 30 frames the opening is still running; the limit of 70 more means it must reach
		// how-to within 100 frames.
		Until (() => Manager.GameState == GamePlayManager.GAME_STATE.HOWTOPLAY, 70);
		Vector3 camera = GameObject.Find ("Main Camera").transform.position;
		Assert.True (camera.y >= 3.3f && camera.z <= -5.5f);
		Assert.True (Shown ("HowToPlay"));
	}

	[Fact]
	public void HowToPlay_TapStartsStageOne () {
		ToStage ();
		Assert.Equal (GamePlayManager.GAME_STATE.STAGE_1ST, Manager.GameState);
		Assert.False (Shown ("HowToPlay"));
	}

	[Fact]
	public void Play_ShowsHudCountsDistanceSteersAndShoots () {
		ToStage ();
		Assert.All (new[] { "Life1", "Dot", "m", "Toy", "Score1", "Score7" }, name => Assert.True (Shown (name), name));
		Assert.False (Shown ("Life2"));
		// With "Item", Hit makes the enemy's fish prefab at the cat, and the one frame it runs
		// counts the fish.
		Hit ("Item");
		Assert.Equal (1, Score.FishNum);
		Assert.Equal ("FishSE", SE.clip.name);
		Frames (9);
		// The last argument is the precision: the values must match to 3 decimals.
		Assert.Equal (2.1f, Score.RunLength, 3);
		Assert.Equal (new[] { "0", "1", "2" }, new[] { "Score1", "Score2", "Score3" }.Select (Sprite));
		Engine.Hold (640, 600);
		Frames (1);
		Assert.Equal (1f, GameObject.Find ("Toy").transform.position.x);
		Frames (2);
		Assert.Equal (1.5f, Cat.transform.position.x);
		Assert.Equal (1.5f, GameObject.Find ("Toy").transform.position.x);
		Engine.Release ();
		GameObject shot = null;
		// Waits up to 40 frames for an object whose name ends in (Clone) after the release, then
		// up to 80 for that shot to compare equal to null, which Object's == gives once it is
		// destroyed.
		Until (() => (shot = Engine.Objects.FirstOrDefault (g => g.name.EndsWith ("(Clone)"))) != null, 40);
		Until (() => shot == null, 80);
	}

	[Fact]
	public void EnemyAdvance_HitWithTwoLivesGoesOnToStageTwo () {
		// A last login of yesterday gives the run a second life, which the previous test shows
		// missing when the key is absent.
		PlayerPrefs.SetString ("LAST_LOGIN_DAY", Day (-1));
		ToStage ();
		Assert.True (Shown ("Life2"));
		// Any tag but Item and Item2 makes Hit use the bullet prefab.
		Hit ("Untagged");
		Assert.Equal (GamePlayManager.GAME_STATE.ENEMY_MOVE, Manager.GameState);
		Assert.Equal (1, Cat.life);
		Assert.False (Shown ("Life2"));
		Assert.True (Logged ("[Animator] Main Camera: isAnimation"));
		Assert.Equal ("HitSE", SE.clip.name);
		Until (() => Manager.GameState == GamePlayManager.GAME_STATE.STAGE_2ND, 70);
		Assert.Equal (5f, GameObject.Find ("EnemyMove").transform.position.z);
		Assert.True (Shown ("Life1"));
		Hit ("Untagged");
		Assert.Equal (GamePlayManager.GAME_STATE.GAME_OVER, Manager.GameState);
		Assert.False (Shown ("Life1"));
	}

	[Fact]
	public void GameOver_FadesStopsPlayerAndLoadsResult () {
		ToStage ();
		Hit ("Untagged");
		Until (() => Manager.GameState == GamePlayManager.GAME_STATE.GAME_OVER, 70);
		Assert.False (Cat.isMove);
		Frames (45);
		// Engine.Drawn holds this frame's drawings; one must be a black-based overlay at about
		// 0.75 alpha, partway through the fade.
		Assert.Contains (Engine.Drawn, d => Math.Abs (d.color.a - 0.75f) < 0.01f && d.color.r == 0f);
		Assert.True (GameObject.Find ("EnemyMove").transform.position.z < 5f);
		Until (() => Engine.Level == "Result", 20);
	}

	[Fact]
	public void Result_SavesDistanceListsMissionsAndReturnsToTitle () {
		// With 995 already run, adding this run's length is expected to clear
		// MISSION_TOTAL_LENGTH_1.
		PlayerPrefs.SetFloat ("TOTAL_LENGTH", 995f);
		ToStage ();
		Frames (30);
		Hit ("Untagged");
		Until (() => Engine.Level == "Result");
		Frames (1);
		Assert.Equal (995f + Score.RunLength, PlayerPrefs.GetFloat ("TOTAL_LENGTH"), 3);
		Assert.True (SaveManager.GetBool ("MISSION_TOTAL_LENGTH_1"));
		Assert.Equal (0.9f, GameObject.Find ("Mission17").transform.position.y, 3);
		Assert.Null (GameObject.Find ("Mission01"));
		Assert.All (new[] { "ReviewButton", "TwitterButton", "LineButton", "LobiButton", "GParaButton", "TitleButton" }, name => Assert.True (Shown (name), name));
		Tap ("ReviewButton");
		Assert.True (SaveManager.GetBool ("REVIEW"));
		Tap ("LobiButton");
		Assert.True (Logged ("shows the post page: test1, test2, 1, rec_yokeneko_1"));
		Tap ("TitleButton");
		Assert.False (Shown ("TitleButton"));
		Until (() => Engine.Level == "GamePlay", 100);
		Frames (1);
		Assert.Equal (GamePlayManager.GAME_STATE.TITLE, Manager.GameState);
		Assert.True (Shown ("StartButton"));
		Assert.Equal ("icon_speed_2", Sprite ("SpeedLevel"));
		Score.AddLength ();
		Assert.Equal (0.23f, Score.RunLength);
	}

	[Fact]
	public void Missions_ShowChecksAndHelpThenReturn () {
		// GetSaveName(9) gives MISSION_FISH_1, as another test asserts, so this save turns
		// CheckBox09 on while CheckBox01 stays off.
		SaveManager.Save ("MISSION_FISH_1", true);
		Launch ();
		Tap ("MissionButton");
		Until (() => Engine.Level == "Mission", 100);
		Frames (1);
		Assert.Equal ("mission_check_on", Sprite ("CheckBox09"));
		Assert.Equal ("mission_check_off", Sprite ("CheckBox01"));
		Assert.True (Logged ("[GoogleAnalytics] view Mission"));
		Assert.False (Shown ("WallButton1"));
		Tap ("CostumeButton");
		Assert.True (Shown ("SpeedHelp"));
		// The help panel opened by the costume button blocks the return button and the mission
		// colliders until it is tapped away.
		Assert.False (Engine.Tap ("ReturnButton"));
		Assert.False (Get<BoxCollider> ("Mission21").enabled);
		Tap ("SpeedHelp");
		Tap ("ReturnButton");
		Until (() => Engine.Level == "GamePlay", 100);
	}

	[Fact]
	public void Costume_ChangesTheCatAndReturns () {
		Launch ();
		Tap ("CostumeButton");
		Until (() => Engine.Level == "CostumeChange", 100);
		Tap ("CostumeButton");
		Frames (3);
		Assert.Equal ("neko_costume1", GameObject.Find ("Neko").renderer.material.mainTexture.name);
		Assert.Equal (0f, Cat.transform.position.x);
		Tap ("ReturnButton");
		Until (() => Engine.Level == "GamePlay", 100);
	}

	[Fact]
	public void Transition_ClosesGrowingTheTilingAndLoadsOnce () {
		Launch ();
		Tap ("MissionButton");
		Frames (5);
		Assert.True (Get<MeshRenderer> ("SceneChange").material.mainTextureScale.x > 1f);
		Until (() => Engine.Level == "Mission", 100);
		Frames (100);
		// The level is loaded only once, even though 100 more frames run after it arrives.
		Assert.Single (Engine.Lines, l => l == "[Engine] level Mission");
	}

	[Fact]
	public void Fade_GoesUpThenLoadsAndGoesDownWithoutLoading () {
		Launch ();
		FadeManager fade = FadeManager.GetInstance ();
		fade.StartFadeout (0f, 1f, 1f, "Mission");
		Frames (15);
		// At 1/30 s a frame, which a target rate of 30 gives Time.deltaTime, 15 frames are half of
		// the 1-second fade, so the last drawing's alpha is expected at 0.5 to 2 decimals.
		Assert.Equal (0.5f, Engine.Drawn.Last ().color.a, 2);
		Texture2D overlay = (Texture2D)Engine.Drawn.Last ().texture;
		// GetPixel divides each byte by 255, so a pixel set to white reads back as exactly 1 in
		// every channel and Color's field-wise Equals holds at the top right corner.
		Assert.Equal (Color.white, overlay.GetPixel (overlay.width - 1, overlay.height - 1));
		Until (() => Engine.Level == "Mission", 20);
		fade.StartFadeout (1f, 0f, 1f, string.Empty);
		// Update is called 40 times directly, more than the 30 frames a 1-second fade takes;
		// exactly one call reports the end, and with an empty level name no level is loaded.
		int done = Enumerable.Range (0, 40).Count (i => fade.Update ());
		Assert.Equal (1, done);
		Assert.Equal ("Mission", Engine.Level);
	}

	[Fact]
	public void Saving_KeepsValuesAcrossLaunches () {
		SaveManager.Save ("I", 7);
		SaveManager.Save ("F", 1.5f);
		SaveManager.Save ("S", "text");
		SaveManager.Save ("B", true);
		// Fresh empties every static field, PlayerPrefs' cache among them, while GAME_DATA still
		// names the same folder, so these reads cannot come from a static cache.
		Fresh ();
		Assert.Equal (7, SaveManager.GetInt ("I"));
		Assert.Equal (1.5f, SaveManager.GetFloat ("F"));
		Assert.Equal ("text", SaveManager.GetString ("S"));
		Assert.True (SaveManager.GetBool ("B"));
		Assert.Equal (string.Empty, SaveManager.GetString ("missing"));
	}

	[Fact]
	public void MissionData_SpeedLevelAndScoreFollowClearedMissions () {
		SaveManager.Save ("MISSION_TOTAL_LENGTH_1", true);
		SaveManager.Save ("MISSION_TOTAL_LENGTH_2", true);
		Launch ();
		MissionData data = MissionData.GetInstance ();
		Assert.Equal (2, data.RunSpeedLevel);
		Assert.Equal ("MISSION_FISH_1", data.GetSaveName (9));
		Score.AddLength ();
		Assert.Equal (0.25f, Score.RunLength);
		Score.Save ();
		Assert.Equal (0.25f, PlayerPrefs.GetFloat ("TOTAL_LENGTH"));
	}

	[Fact]
	public void Pushes_ScheduleAndRemoveByLabel () {
		Launch ();
		FelloController fello = Get<FelloController> ("DornelioController");
		FelloPush push = Get<FelloPush> ("DornelioController");
		fello.setPushSchedule ("hello", "LABEL", 3600);
		// The schedule is UtcNow plus 3600 seconds at the call and is read a moment later, so the
		// gap may fall slightly under 3600; 10 seconds of slack allow for that.
		Assert.InRange ((push.scheduled["LABEL"] - DateTime.UtcNow).TotalSeconds, 3590, 3600);
		fello.removePushSchedule ("LABEL");
		Assert.False (push.scheduled.ContainsKey ("LABEL"));
	}

	[Fact]
	public void Analytics_TracksViewWithTheAppSettings () {
		Launch ();
		Get<AnalyticsController> ("DornelioController").trackView ("Shop");
		Assert.True (Logged ("[GoogleAnalytics] view Shop (YOUR_GOOGLE_ANALYTICS_PROPERTY_ID, yokeneko 1.1.0)"));
	}

	[Fact]
	public void LobiCalls_AnswerThroughTheController () {
		Launch ();
		Lobi.SendRanking ("run", 10);
		// Sent as 10 then 30, the list comes back as 30,10.
		Lobi.SendRanking ("run", 30);
		Lobi.GetRanking ("run");
		Lobi.GetRankingList ("run");
		Lobi.PresentProfile ();
		Lobi.PresentLobiPost ("t", "d", 5, "c");
		Assert.True (Logged ("Success: run 30,10"));
		Assert.True (Logged ("[Lobi] shows the profile"));
		Assert.True (Logged ("[LobiRec] shows the post page: t, d, 5, c"));
		Lobi.setRecFlag (true);
		Lobi.StartRecording ();
		// Pausing stops the capture that StartRecording began, so both states are logged.
		Engine.Pause (true);
		Assert.True (Logged ("[LobiRec] Capturing True"));
		Assert.True (Logged ("[LobiRec] Capturing False"));
	}

	[Fact]
	public void GuiTextureButton_LaysOutFrom640x1136AndReportsTaps () {
		// The GameObject constructor adds it to Engine.Objects, so the frame run below reaches its
		// components.
		GameObject g = new GameObject ("Button");
		g.transform.position = new Vector3 (0.5f, 0.5f, 0f);
		g.AddComponent<GUITexture> ().texture = new Texture2D (100, 50);
		GUITextureButton button = g.AddComponent<GUITextureButton> ();
		Frames (1);
		Rect inset = g.GetComponent<GUITexture> ().pixelInset;
		// Traced through GUITexture.HitTest on the 640x1136 screen with the object at the centre:
		// left 320 - 320 + 270 = 270, right 270 + 640 - 540 = 370, bottom 543, top 543 + 1136 -
		// 1086 = 593, a 100x50 rect centred on the screen.
		Assert.Equal (new Rect (270f, 543f, -540f, -1086f), inset);
		// (320, 568) is that rect's centre, so the press reads as DOWN.
		Engine.Touch (320, 568, TouchPhase.Began);
		Assert.Equal (GUITextureButton.BUTTON_STATUS.DOWN, button.getButtonState (g.GetComponent<GUITexture> ()));
	}

	[Fact]
	public void Stage_ScrollsAndChangesTexture () {
		Launch ();
		Material road = Get<MeshRenderer> ("Road").material;
		Frames (2);
		Assert.Equal (0.2f, road.mainTextureOffset.y, 3);
		Assert.True (Get<MeshRenderer> ("LeftWall").material.mainTextureOffset.x < 0f);
		Assert.True (Get<MeshRenderer> ("RightWall").material.mainTextureOffset.x > 0f);
		// ChangeTexture with a folder path still names the texture by its file, as Resources.Load
		// takes Path.GetFileName.
		Get<Stage> ("Road").ChangeTexture ("Road/jimen_as");
		Assert.Equal ("jimen_as", road.mainTexture.name);
	}

	[Fact]
	public void Twitter_PinSignInThenScreenshotPosts () {
		PlayerPrefs.SetFloat ("TOTAL_LENGTH", 0f);
		Launch ();
		// Setting the state to RESULT on the title brings up the result buttons without playing a
		// run.
		Manager.GameState = GamePlayManager.GAME_STATE.RESULT;
		Frames (2);
		Assert.Null (GameObject.Find ("Mission01"));
		Tap ("TwitterButton");
		Assert.True (Shown ("PopupWindow"));
		Assert.True (Get<UILabel> ("PinCode").enabled);
		Assert.True (Engine.Type ("InputPinCode", "1234"));
		Tap ("PinCodeSubmitButton");
		Assert.False (Shown ("PopupWindow"));
		Assert.True (Logged ("[Twitter] signed in"));
		Tap ("LineButton");
		Frames (1);
		// (639, 1135) is the top right pixel of the 640x1136 screen; ReadPixels makes it
		// Color.black with alpha 1, while a texture never read keeps zero bytes and alpha 0, so
		// this shows the read happened while a frame was drawn.
		Assert.Equal (Color.black, ((Texture2D)Get<UITexture> ("Texture").mainTexture).GetPixel (639, 1135));
		Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "tweet.png")));
		Assert.True (SaveManager.GetBool ("SHARED"));
		ResultButtonManager result = Get<ResultButtonManager> ("ResultManager");
		result.StartCoroutine (result.TwitterPost ());
		Frames (2);
		// CaptureScreenshot only names the file, which is written when the frame ends, so two
		// frames pass before the post is checked; no "(no image there)" line means the file was in
		// place.
		Assert.True (Logged ("[SocialPost] twitter: test iphone " + Application.persistentDataPath + "/ScreenShot.png"));
		Assert.False (Logged ("(no image there)"));
		Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "ScreenShot.png")));
	}
}
