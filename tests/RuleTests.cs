// The rules, branches and error paths that the jobs rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Most tests seed saved keys through PlayerPrefs or SaveManager, call Launch, step frames and then
/// assert on scene objects and on the keys the game wrote back.
/// </summary>
public class RuleTests : GameTest {

	/// <summary>
	/// The rows pin the bonus rule: a login dated yesterday, or a bonus already stamped today,
	/// gives 2 lives. A login two days back, or no keys at all, gives 1.
	/// </summary>
	[Theory]
	[InlineData ("LAST_LOGIN_DAY", -1, 2)]
	[InlineData ("LIFE_BONUS_DAY", 0, 2)]
	[InlineData ("LAST_LOGIN_DAY", -2, 1)]
	[InlineData (null, 0, 1)]
	public void DailyLifeBonus_OnlyForALoginTheDayBefore (string key, int day, int lives) {
		// A null key leaves both keys unset, the first-launch case.
		if (key != null) PlayerPrefs.SetString (key, Day (day));
		Launch ();
		Assert.Equal (lives, Cat.life);
		// The bonus day must read Day (0) exactly in the two-life rows, so this checks both that
		// the stamp is written and that it is not.
		Assert.Equal (lives == 2, PlayerPrefs.GetString ("LIFE_BONUS_DAY") == Day (0));
	}

	/// <summary>
	/// Reminders are scheduled when the entry stamp is two or more days old. The sale shows only
	/// when it is exactly two days old, as the -3 row keeps reminders but no sale.
	/// </summary>
	[Theory]
	[InlineData (-2, true, true)]
	[InlineData (-3, true, false)]
	[InlineData (-1, false, false)]
	public void SaleDay_TwoDaysAfterTheRemindersWereSet (int entryDay, bool reminders, bool sale) {
		PlayerPrefs.SetString ("ENTRY_NOTIFICATION", Day (entryDay));
		Launch ();
		Dictionary<string, DateTime> scheduled = Get<FelloPush> ("DornelioController").scheduled;
		Assert.Equal (reminders, scheduled.ContainsKey ("PREPARE_SPECIAL_SELL"));
		Assert.Equal (sale, Shown ("SpecialSell"));
		Assert.Equal (sale, Cat.isSpecialSell);
		// Rows without reminders stop here because the scheduled keys are absent and indexing them
		// would throw.
		if (!reminders) return;
		Assert.Equal (Day (0), PlayerPrefs.GetString ("ENTRY_NOTIFICATION"));
		// This is 20:00 local time tomorrow in UTC. The ±2 second range allows for the time Launch
		// takes.
		DateTime tomorrowEight = DateTime.Today.AddDays (1).AddHours (20).ToUniversalTime ();
		Assert.InRange ((scheduled["PREPARE_SPECIAL_SELL"] - tomorrowEight).TotalSeconds, -2, 2);
		// The third argument rounds both values to 3 decimals, so the later reminders must sit one
		// and two whole days after the first.
		Assert.Equal (1, (scheduled["SPECIAL_SELL_DAY"] - scheduled["PREPARE_SPECIAL_SELL"]).TotalDays, 3);
		Assert.Equal (2, (scheduled["CHECK_RANKING"] - scheduled["PREPARE_SPECIAL_SELL"]).TotalDays, 3);
	}

	/// <summary>Frames until the enemy's next shot, and its name.</summary>
	static (string name, int frames) NextShot () {
		// The snapshot keeps clones that already exist from counting as the new shot.
		List<GameObject> before = Engine.Objects.ToList ();
		// The returned i is the number of frames stepped; a shot that first appears after the 37th
		// frame returns 37.
		for (int i = 1; i <= 60; i++) {
			Frames (1);
			GameObject shot = Engine.Objects.FirstOrDefault (g => g.name.EndsWith ("(Clone)") && !before.Contains (g));
			if (shot != null) return (shot.name, i);
		}
		// After 60 frames with no new clone the test fails instead of waiting forever.
		throw new InvalidOperationException ("no shot");
	}

	[Fact]
	public void Difficulty_StepsShortenTheShotsAndGoldFishComesEvery200m () {
		ToStage ();
		// With the player's collider off, shots pass through and the run keeps going.
		Get<BoxCollider> ("Player").enabled = false;
		Assert.InRange (NextShot ().frames, 36, 37);
		// 199.9 m is just under the 200 m mark, so the next shot is expected to be the gold one,
		// spawned sooner (30–31 frames) than the first (36–37).
		Score.RunLength = 199.9f;
		(string name, int frames) gold = NextShot ();
		Assert.Equal ("GoldFish(Clone)", gold.name);
		Assert.InRange (gold.frames, 30, 31);
		// The shot after the gold one must be ordinary again, so each mark yields one gold fish.
		Assert.NotEqual ("GoldFish(Clone)", NextShot ().name);
		Score.RunLength = 10000f;
		// The shot right after the jump to 10000 m is discarded; only the interval of the one
		// after it is checked.
		NextShot ();
		Assert.InRange (NextShot ().frames, 18, 19);
	}

	[Fact]
	public void ShareAndReviewRewards_AreReadOnceForMoreAndSureFish () {
		SaveManager.Save ("SHARED", true);
		SaveManager.Save ("REVIEW", true);
		Launch ();
		Assert.True (Shown ("FishUp"));
		Tap ("StartButton");
		// Tapping start must clear both flags, so the reward is used up on a single run.
		Assert.False (SaveManager.GetBool ("SHARED"));
		Assert.False (SaveManager.GetBool ("REVIEW"));
		Assert.True (Get<Enemy> ("EnemyMove").isFishUp);
		Until (() => Manager.GameState == GamePlayManager.GAME_STATE.HOWTOPLAY);
		Tap ("HowToPlay");
		Get<BoxCollider> ("Player").enabled = false;
		// All three shots after the tutorial are plain fish.
		Assert.Equal (new[] { "Fish(Clone)", "Fish(Clone)", "Fish(Clone)" }, Enumerable.Range (0, 3).Select (i => NextShot ().name));
	}

	[Theory]
	[InlineData (false, 4.5f)]
	[InlineData (true, 6.8f)]
	public void Fever_EndsAfterItsTimeAndObstaclesCostNothing (bool saleDay, float seconds) {
		if (saleDay) PlayerPrefs.SetString ("SPECIAL_SELL_DAY", Day (0));
		ToStage ();
		// The enemy is disabled so no shots land during the timed window.
		Get<Enemy> ("EnemyMove").enabled = false;
		Hit ("Item2");
		Assert.True (Cat.isFever);
		Assert.Equal ("FeverBGM", BGM.clip.name);
		Assert.Equal ("neko_fever", GameObject.Find ("Neko").renderer.material.mainTexture.name);
		// An untagged obstacle during fever leaves lives at 1 and the stage running.
		Hit ("Untagged");
		Assert.Equal (1, Cat.life);
		Assert.Equal (GamePlayManager.GAME_STATE.STAGE_1ST, Manager.GameState);
		Hit ("Item");
		Assert.Equal (1, Score.FishNum);
		Assert.Equal ("FishSE", SE.clip.name);
		// At 30 frames a second, 4.5 s is 135 frames: 127 still in fever, 137 past it. For 6.8 s
		// it is 204 frames: 196 and then 206.
		Frames ((int)(seconds * 30) - 8);
		Assert.True (Cat.isFever);
		Frames (10);
		Assert.False (Cat.isFever);
		Assert.Equal ("GameBGM", BGM.clip.name);
		Assert.Equal ("neko", GameObject.Find ("Neko").renderer.material.mainTexture.name);
	}

	[Fact]
	public void Missions_ClearByCategoryAndRaiseTheSpeedLevel () {
		// Length mission 1 is already cleared and 1000 m is already banked before this run.
		SaveManager.Save ("MISSION_LENGTH_1", true);
		PlayerPrefs.SetFloat ("TOTAL_LENGTH", 1000f);
		Launch ();
		Score.RunLength = 160f;
		Score.FishNum = 12;
		// Forcing RESULT with 160 m and 12 fish makes the game grade the run over the next two
		// frames.
		Manager.GameState = GamePlayManager.GAME_STATE.RESULT;
		Frames (2);
		string[] cleared = { "MISSION_LENGTH_2", "MISSION_LENGTH_3", "MISSION_FISH_1", "MISSION_FISH_2", "MISSION_TOTAL_LENGTH_1" };
		string[] open = { "MISSION_LENGTH_4", "MISSION_FISH_3", "MISSION_TOTAL_LENGTH_2" };
		Assert.All (cleared, key => Assert.True (SaveManager.GetBool (key), key));
		// HasKey being false means the next tier in each category was never written, not saved as
		// false.
		Assert.All (open, key => Assert.False (SaveManager.HasKey (key), key));
		// The newly cleared missions are stacked from y 0.9 downward in 0.1 steps. Rounding
		// removes float noise.
		Assert.Equal (new[] { 0.9f, 0.8f, 0.7f, 0.6f, 0.5f }, new[] { "Mission02", "Mission03", "Mission09", "Mission10", "Mission17" }.Select (n => (float)Math.Round (GameObject.Find (n).transform.position.y, 3)));
		// Mission01 was cleared before this run and Mission04 was not cleared, so neither appears.
		Assert.Null (GameObject.Find ("Mission01"));
		Assert.Null (GameObject.Find ("Mission04"));
		// Re-initialising counts the cleared missions into a run speed level of 1.
		MissionData.GetInstance ().Initialize ();
		Assert.Equal (1, MissionData.GetInstance ().RunSpeedLevel);
	}

	[Fact]
	public void Promotion_BodyThatIsNoIntegerCountsAsZero () {
		Promotion ("x", "1");
		Launch ();
		Frames (1);
		// Two requests are expected after one frame, even with a body that is not an integer.
		Assert.Equal (2, Requests);
		Assert.True (Get<AppSetting> ("AppSetting").isGetPresent);
		Assert.True (Shown ("WallButton1"));
		Assert.False (Shown ("WallButton2"));
	}

	[Fact]
	public void Promotion_SecondTitleDoesNotAskAgain () {
		Promotion ("0", "1");
		Launch ();
		Frames (1);
		Assert.Equal (2, Requests);
		Assert.True (Shown ("WallButton1"));
		Assert.False (Shown ("WallButton2"));
		Tap ("MissionButton");
		// The second argument bounds the wait at 100.
		Until (() => Engine.Level == "Mission", 100);
		Frames (1);
		Tap ("ReturnButton");
		Until (() => Engine.Level == "GamePlay", 100);
		Frames (2);
		// The count stays at 2 after returning to the title, so no new request is made.
		Assert.Equal (2, Requests);
		Assert.True (Shown ("WallButton1"));
	}

	[Fact]
	public void SoundFlags_AreReadBackOnTheNextLaunch () {
		Launch ();
		Tap ("BGMButton");
		Tap ("SEButton");
		// Fresh followed by Launch makes the second launch read only the flags that were saved.
		Fresh ();
		Launch ();
		Assert.Equal ("BGM_OFF", Sprite ("BGMButton"));
		Assert.Equal ("SE_OFF", Sprite ("SEButton"));
		Assert.False (BGM.isPlaying);
		Tap ("StartButton");
		Assert.False (SE.isPlaying);
	}

	[Fact]
	public void TouchStates_CancelWhenMovedOffAndEndOnlyInside () {
		GameObject g = new GameObject ("Button");
		// GUITexture positions are in viewport units, so 0.5 centres the button.
		g.transform.position = new Vector3 (0.5f, 0.5f, 0f);
		GUITexture texture = g.AddComponent<GUITexture> ();
		texture.texture = new Texture2D (100, 50);
		GUITextureButton button = g.AddComponent<GUITextureButton> ();
		Frames (1);
		Engine.Touch (10, 10, TouchPhase.Began);
		Assert.Equal (GUITextureButton.BUTTON_STATUS.NONE, button.getButtonState (texture));
		Frames (1);
		Engine.Touch (320, 568, TouchPhase.Began);
		button.buttonStatus = button.getButtonState (texture);
		Frames (1);
		Engine.Touch (10, 10, TouchPhase.Moved);
		// Moving off a pressed button yields CANCEL once, and the next call returns UP.
		Assert.Equal (GUITextureButton.BUTTON_STATUS.CANCEL, button.buttonStatus = button.getButtonState (texture));
		Assert.Equal (GUITextureButton.BUTTON_STATUS.UP, button.getButtonState (texture));
		button.buttonStatus = GUITextureButton.BUTTON_STATUS.DOWN;
		Frames (1);
		Engine.Touch (10, 10, TouchPhase.Ended);
		// A touch that ends outside the button stays NONE, so only ends inside count.
		Assert.Equal (GUITextureButton.BUTTON_STATUS.NONE, button.getButtonState (texture));

		Files["/banner.png"] = new Texture2D (200, 100).EncodeToPNG ();
		Launch ();
		Engine.SendMessage ("DornelioController", "buttonReady", "x,http://ads.example/banner.png");
		// The banner path returns the PNG stored in Files. After 151 frames the banner is expected
		// to accept touches.
		Frames (151);
		AmoAdController amoAd = Get<AmoAdController> ("DornelioController");
		Engine.Touch (400, 600, TouchPhase.Began);
		Frames (1);
		Engine.Touch (10, 10, TouchPhase.Moved);
		Frames (1);
		Assert.Equal (AmoAdController.BUTTON_STATUS.CANCEL, amoAd.buttonStatus);
		Frames (1);
		Assert.Equal (AmoAdController.BUTTON_STATUS.UP, amoAd.buttonStatus);
		// A cancelled touch must not fire the ad.
		Assert.False (Logged ("[AMoAd] trigger"));
	}

	[Fact]
	public void LobiFlags_AreReadBackAndSetTheRecording () {
		Launch ();
		Lobi.setRecFlag (true);
		Lobi.setUseRecCamera (true);
		Lobi.setUseRecMic (false);
		Lobi.save ();
		Fresh ();
		Launch ();
		Lobi.Initialize ();
		Assert.True (Lobi.getRecFlag ());
		Assert.True (Lobi.getRecCameraFlag ());
		Assert.False (Lobi.getRecMicFlag ());
		Lobi.StartRecording ();
		Assert.True (Logged ("[LobiRec] LiveWipeStatus InCamera"));
		Assert.True (Logged ("[LobiRec] WipePositionX 220"));
		Assert.True (Logged ("[LobiRec] MicEnable False"));
		Lobi.setRecFlag (false);
		// Clearing the log makes the final check look only at the calls made after recording was
		// turned off.
		Engine.Lines.Clear ();
		Lobi.StartRecording ();
		Lobi.StopRecording ();
		Assert.False (Logged ("Capturing"));
	}
}
