/*
 * Click handlers for the title screen's buttons. Each handler looks up the scene objects it needs
 * by name on every click, and caches nothing between calls. The start button hides the title
 * buttons and advances GamePlayManager's state. The sound buttons flip a flag and swap the button
 * sprite. The speed help overlay hides and restores the title buttons. The recording buttons write
 * settings to lobiController, and the config start button saves them and jumps to the opening
 * animation.
 */
using UnityEngine;
using Scene;

/// <summary>
/// Must sit on the same GameObject as a GamePlayManager, because three handlers reach it through
/// GetComponent.
/// </summary>
public class TitleButtonManager : MonoBehaviour {

	/// <summary>
	///     スタートを押した時の挙動
	/// </summary>
	public void OnClick_StartButton() {	


		// タイトルの描画を止める
		TitleScene.SetTitleRenderObject("StartButton", false);
		TitleScene.SetTitleRenderObject("RankingButton", false);
		TitleScene.SetTitleRenderObject("MovieButton", false);
		TitleScene.SetTitleRenderObject("BGMButton", false);
		TitleScene.SetTitleRenderObject("SEButton", false);
		TitleScene.SetTitleRenderObject("MissionButton",false);
		TitleScene.SetTitleRenderObject("CostumeButton",false);
		TitleScene.SetTitleRenderObject("WallButton1",false);
		TitleScene.SetTitleRenderObject("WallButton2",false);
		TitleScene.SetTitleRenderObject("SpeedLevel", false);

		// 生命アップ案内の文字を消す
		GameObject.Find("LifeUpInformation").GetComponent<UISprite>().enabled = false;
		GameObject.Find("FishUp").GetComponent<UISprite>().enabled            = false;
		GameObject.Find("SpecialSell").GetComponent<UISprite>().enabled       = false;

		// GameObject.Find returns null when no active object has the name, so a chained
		// GetComponent call then throws a NullReferenceException.
		lobiController lobi = GameObject.Find ("DornelioController").GetComponent<lobiController> ();
		lobi.Initialize();
		// isRecSupport is checked only after Initialize. With support, GameState moves to the next
		// enum value; without it, it jumps two. For example, from value n it becomes n+1 or n+2,
		// so the outcome depends on GAME_STATE's declaration order.
		if(lobi.isRecSupport()){
			GetComponent<GamePlayManager>().GameState ++;
			
		} else {
			GetComponent<GamePlayManager>().GameState += 2;
			
		}
		
		// Runs on both branches, after the state has changed.
		GetComponent<GamePlayManager>().SetStartSE();
	}
	
	public void OnClick_ChatButton() {
	}
	public void OnClick_RankingButton() {

		lobiController lobi = GameObject.Find ("DornelioController").GetComponent<lobiController> ();
		lobi.PresentRanking ();
	}
	public void OnClick_MovieButton() {
		lobiController lobi = GameObject.Find ("DornelioController").GetComponent<lobiController> ();
		lobi.PresentLobiPlay ();
	}


	/// <summary>
	///     BGMのON/OFF切り替えボタン
	/// </summary>
	public void OnClick_BGMButton() {
		
		//音を取る
		
		SoundManager sound = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		//音がOnだったらオフに
		if (sound.GetBGMFlag())
		{
			// Muting both clears the flag and stops the SOUND channel. The sprite then shows the
			// new state, so a muted button reads BGM_OFF.
			sound.SetBGMFlag(false);
			sound.StopSound(SoundManager.SOUND_CHANNEL.SOUND);
			GameObject.Find ("BGMButton").GetComponent<UISprite> ().spriteName = "BGM_OFF";
		}  else {
			sound.SetBGMFlag(true);
			sound.PlaySound(SoundManager.SOUND_CHANNEL.SOUND);
			GameObject.Find ("BGMButton").GetComponent<UISprite> ().spriteName = "BGM_ON";
		}

	}

	/// <summary>
	///     SEのON/OFF切り替えボタン
	/// </summary>
	public void OnClick_SEButton() {
		SoundManager sound = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		//音がOnだったらオフに
		if (sound.GetSEFlag())
		{
			// Unlike the BGM toggle, only the flag and sprite change here; no channel is stopped
			// or started.
			sound.SetSEFlag(false);
			GameObject.Find ("SEButton").GetComponent<UISprite> ().spriteName = "SE_OFF";
		}  else {
			sound.SetSEFlag(true);
			GameObject.Find ("SEButton").GetComponent<UISprite> ().spriteName = "SE_ON";
		}

		
		
	}

	public void OnClick_MissionButton(){
		// Scene switching is left to SceneChangeManager.Close, which gets the target scene name:
		// "Mission" here and "CostumeChange" below.
		GameObject.Find("SceneChange").GetComponent<SceneChangeManager>().Close("Mission");
	}
	public void OnClick_CostumeButton(){
		GameObject.Find("SceneChange").GetComponent<SceneChangeManager>().Close("CostumeChange");
	}

	/// <summary>
	///     アドゲームフィーウォールボタン
	/// </summary>
	public void OnClick_GameFeatWallButton()
	{
		// The view is logged before the wall opens. Initialize runs on every click, just before
		// PresentWall.
		GameObject.Find ("DornelioController").GetComponent<AnalyticsController> ().trackView (
				"Button_Title_AdGameFeatWall");
		GameFeatController gameFeat = GameObject.Find("DornelioController").GetComponent<GameFeatController>();
		gameFeat.Initialize();
		gameFeat.PresentWall();
	}
	/// <summary>
	///     AmoAdウォールボタン
	/// </summary>
	public void OnClick_AmoAdWallButton()
	{
		// Same order as the wall button above: track the view, then Initialize, then PresentWall.
		GameObject.Find ("DornelioController").GetComponent<AnalyticsController> ().trackView (
				"Button_Title_AdAmoAdWall");
		AmoAdController amoad = GameObject.Find("DornelioController").GetComponent<AmoAdController>();
		amoad.Initialize();
		amoad.PresentWall();
	}

	public void OnClick_SpeedButton(){
		// Enabling the sprite, collider and button together makes the help overlay both visible
		// and clickable. The title buttons are then hidden behind it.
		GameObject SpeedHelp = GameObject.Find ("SpeedHelp");
		SpeedHelp.GetComponent<UISprite>().enabled = true;
		SpeedHelp.GetComponent<BoxCollider>().enabled = true;
		SpeedHelp.GetComponent<UIButton>().enabled = true;
		TitleScene.SetTitleRenderObject("StartButton", false);
		TitleScene.SetTitleRenderObject("RankingButton", false);
		TitleScene.SetTitleRenderObject("MovieButton", false);
		TitleScene.SetTitleRenderObject("BGMButton", false);
		TitleScene.SetTitleRenderObject("SEButton", false);
		TitleScene.SetTitleRenderObject("MissionButton",false);
		TitleScene.SetTitleRenderObject("CostumeButton",false);
		TitleScene.SetTitleRenderObject("WallButton1",false);
		TitleScene.SetTitleRenderObject("WallButton2",false);
		
	}
	public void OnClick_SpeedHelp(){
		// Undoes OnClick_SpeedButton. Each wall button is shown again only when AppSetting turns
		// on its wall, so a disabled wall stays hidden.
		GameObject SpeedHelp = GameObject.Find ("SpeedHelp");
		SpeedHelp.GetComponent<UISprite>().enabled = false;
		SpeedHelp.GetComponent<BoxCollider>().enabled = false;
		SpeedHelp.GetComponent<UIButton>().enabled = false;
		TitleScene.SetTitleRenderObject("StartButton", true);
		TitleScene.SetTitleRenderObject("RankingButton", true);
		TitleScene.SetTitleRenderObject("MovieButton", true);
		TitleScene.SetTitleRenderObject("BGMButton", true);
		TitleScene.SetTitleRenderObject("SEButton", true);
		TitleScene.SetTitleRenderObject("MissionButton",true);
		TitleScene.SetTitleRenderObject("CostumeButton",true);

		AppSetting appSetting = GameObject.Find ("AppSetting").GetComponent<AppSetting> ();
		if(appSetting.isPresentGamefeatWall) {
			TitleScene.SetTitleRenderObject("WallButton1",true);
		}
		if(appSetting.isPresentAmoAdWall)	{
			TitleScene.SetTitleRenderObject("WallButton2",true);
		}
	}

	/// <summary>
	///     録画設定のボタン
	/// </summary>
	public void OnClick_RecOnButton() {
		// Each recording handler pairs a lobiController setting with the matching GameSettingScene
		// button update. The empty string selects the plain recording buttons and "Mic" the
		// microphone ones.
		GameObject.Find ("DornelioController").GetComponent<lobiController> ().setRecFlag(true);
		GameSettingScene.RecButtonOn("");
	}
	public void OnClick_RecOffButton() {
		GameObject.Find ("DornelioController").GetComponent<lobiController> ().setRecFlag(false);
		GameSettingScene.RecButtonOff("");
	}
	public void OnClick_RecMicOnButton() {
		GameObject.Find ("DornelioController").GetComponent<lobiController> ().setUseRecMic(true);
		GameSettingScene.RecButtonOn("Mic");
	}
	public void OnClick_RecMicOffButton() {
		GameObject.Find ("DornelioController").GetComponent<lobiController> ().setUseRecMic(false);
		GameSettingScene.RecButtonOff("Mic");
	}

	/// <summary>
	///     録画設定を保存してオープニングへ
	/// </summary>
	public void OnClick_ConfigStartButton() {
		// Settings are saved first. Then the plain, Mic and Camera button groups and the config
		// panel are hidden. GameState is assigned outright, not incremented, so it lands on
		// OPENING_ANIMATION from any prior state.
		GameObject.Find ("DornelioController").GetComponent<lobiController> ().save();
		GameSettingScene.RecButtonRenderController("", false);
		GameSettingScene.RecButtonRenderController("Mic", false);
		GameSettingScene.RecButtonRenderController("Camera", false);
		GameObject.Find("RecConfigPanel").GetComponent<UISprite>().enabled = false;
		TitleScene.SetTitleRenderObject("ConfigStartButton", false);
		GetComponent<GamePlayManager>().GameState = GamePlayManager.GAME_STATE.OPENING_ANIMATION;
	}





}
