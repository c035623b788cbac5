/*
 * Runs the game's state machine. Setting GameState stores the value and calls UpdateState, which
 * lets the player and enemy pick their actions, then creates and initializes the scene object for
 * that state. Update and OnGUI pass each frame to the active scene and to the fade manager. Start
 * prepares the title screen: background scrolling, the speed icon from MissionData, a random road
 * texture, and a coroutine that fetches two flags to decide which wall buttons to show. The sound
 * methods put clips on the sound manager's channels.
 */
using UnityEngine;
using System;
using System.Collections;

public class GamePlayManager : MonoBehaviour
{
	public enum GAME_STATE
	{
		TITLE = 0,
		GAME_SETTING,
		OPENING_ANIMATION,
		HOWTOPLAY,
		STAGE_1ST,
		ENEMY_MOVE,
		STAGE_2ND,
		GAME_OVER,
		RESULT,
	};
	
	/// <summary>
	/// Receives every Update and OnGUI call; UpdateState replaces it only for states that have
	/// their own scene class.
	/// </summary>
	private Scene.SceneBase	activeScene = null;

	public AudioClip TitleBGM = null;
	public AudioClip GameBGM = null;
	public AudioClip FeverBGM = null;
	public AudioClip StartSE = null;
	public AudioClip FishSE = null;
	public AudioClip GoldFishSE = null;
	public AudioClip HitSE = null;
	
	//MEMO 移動速度
	public float SCROLL_SPEED = -0.1f;
	
	//MEMO 背景オブジェクト
	private Stage road		= null;
	private Stage rightWall	= null;
	private Stage leftWall	= null;
	
	//MEMO ゲーム状態
	private GAME_STATE gameState;
	
	private Enemy	enemyObject	= null;
	private Player	playerObject = null;
	private ScoreManager score = null;
	
	public Stage Road
	{
		get
		{
			if( road == null )
			{
				road = GameObject.Find( "Road" ).GetComponent<Stage>();
			}
			return road;
		}
	}
	
	public Stage RightWall
	{
		get
		{
			if( rightWall == null )
			{
				rightWall = GameObject.Find( "RightWall" ).GetComponent<Stage>();
			}
			return rightWall;
		}
	}
	
	public Stage LeftWall
	{
		get
		{
			if( leftWall == null )
			{
				leftWall = GameObject.Find( "LeftWall" ).GetComponent<Stage>();
			}
			return leftWall;
		}
	}
	
	public GAME_STATE GameState
	{
		get
		{
			return gameState;
		}
		set
		{
			// Every assignment, including ++, runs UpdateState; Initialize writes the field
			// directly so it can call UpdateState itself afterwards.
			gameState = value;
			UpdateState();
		}
	}
	
	
	public Enemy EnemyObject
	{
		get
		{
			if( enemyObject == null )
			{
				enemyObject = GameObject.Find( "EnemyMove" ).GetComponent<Enemy>();
			}
			return enemyObject;
		}
	}
	
	public Player PlayerObject
	{
		get
		{
			if( playerObject == null )
			{
				playerObject = GameObject.Find( "Player" ).GetComponent<Player>();
			}
			return playerObject;
		}
	}
	
	public ScoreManager Score
	{
		get
		{
			if( score == null )
			{
				score = GameObject.Find( "ScoreManager" ).GetComponent<ScoreManager>();
			}
			return score;
		}
	}
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		GameObject.Find( "DornelioController" ).GetComponent<GameFeatController>().SetIconVisible( false );
		
		ADGUnitySDK2.hideADG();
		
		Initialize();
		
		//MEMO dornelio tracking
		GameObject.Find( "DornelioController" ).GetComponent<AnalyticsController>().trackView( "Title" );
		
		GameObject.Find( "SceneChange" ).GetComponent<SceneChangeManager>().TitleOpen();
		// isGetPresent is set only at the end of DownLoad, so once both requests have finished,
		// later Start calls skip them.
		if( !GameObject.Find( "AppSetting" ).GetComponent<AppSetting>().isGetPresent )
		{
            StartCoroutine( DownLoad() );
		}
		MissionData.GetInstance().Initialize();
		// RunSpeedLevel counts cleared total-length missions, 0 to 5, so with two cleared the
		// sprite is icon_speed_3.
		int spritenum = 1 + MissionData.GetInstance().RunSpeedLevel;
		GameObject.Find( "SpeedLevel" ).GetComponent<UISprite>().spriteName = "icon_speed_" + spritenum;
		
		if( SaveManager.GetBool( "SHARED" ) )
		{
			GameObject.Find( "FishUp" ).GetComponent<UISprite>().enabled = true;
		}
		
		// The integer upper bound 2 is excluded, so each of the two road textures has an equal
		// chance.
		int jimenNum = UnityEngine.Random.Range( 0, 2 );
		Debug.Log ( jimenNum );
		if( jimenNum == 1 )
		{
			 GameObject.Find ("Road").GetComponent<Stage>().ChangeTexture( "Road/jimen_as" );
		}
		else
		{
			 GameObject.Find ("Road").GetComponent<Stage>().ChangeTexture( "Road/jimen_tuti" );
		}
		
		ADGUnitySDK2.showADG();
	}
	
	private IEnumerator DownLoad ()
	{
		AppSetting appSetting = GameObject.Find( "AppSetting" ).GetComponent<AppSetting>();
		DornelioSetting setting = GameObject.Find( "DornelioController" ).GetComponent<DornelioSetting>();
		string platform = string.Empty;
		string gamefeatMediaID = string.Empty;
		string amoadMediaID = string.Empty;
		int flag;
		platform = "and";
		gamefeatMediaID = setting.gameFeatAndroidMediaID;
		amoadMediaID = setting.amoAdAndroidGuidanceID;
		string url = "http://ads.example/ad/" + setting.appID + "/applipromotion_" + platform + "_" + amoadMediaID + "_v" + setting.appVersion + ".txt";
		WWW www = new WWW(url);
		// The two requests run one after another; each yield waits for its download to finish
		// before the text is read.
		yield return www;
		// A response other than a plain integer counts as 0, so its button stays hidden.
		if( www.text != string.Empty && int.TryParse( www.text, out flag ) && flag == 1 )
		{
			appSetting.isPresentAmoAdWall = true;
		}
		
		url = "http://ads.example/ad/" + setting.appID + "/gamefeat_" + platform + "_" + gamefeatMediaID + "_v" + setting.appVersion + ".txt";
		www = new WWW(url);
		yield return www;
		Debug.Log(url);
		if( www.text != string.Empty && int.TryParse( www.text, out flag ) && flag == 1 )
		{
			appSetting.isPresentGamefeatWall = true;
		}
		// Set after both checks even when a response is empty, so the downloads are not repeated.
		appSetting.isGetPresent = true;
		
		// Sprite, collider and button component are all enabled so the button can be both seen and
		// clicked.
		if( appSetting.isPresentGamefeatWall )
		{
			GameObject button = GameObject.Find ("WallButton1");
			button.GetComponent<UISprite>().enabled = true; 
			button.GetComponent<BoxCollider>().enabled = true;
			button.GetComponent<UIButton>().enabled = true;
		}
		if( appSetting.isPresentAmoAdWall )
		{
			GameObject button = GameObject.Find ("WallButton2");
			button.GetComponent<UISprite>().enabled = true;
			button.GetComponent<BoxCollider>().enabled = true;
			button.GetComponent<UIButton>().enabled = true;
		}
	}
	
	
	//MEMO 初期化処理
	public void Initialize()
	{
		gameState = GAME_STATE.TITLE;
		Road.StartScroll( new Vector2(0.0f,SCROLL_SPEED) );
		// The walls scroll on x in opposite directions at a tenth of the road speed; with the
		// default -0.1 the left wall gets 0.01 and the right -0.01.
		LeftWall.StartScroll( new Vector2(-SCROLL_SPEED * 0.1f,0.0f) );
		RightWall.StartScroll( new Vector2(SCROLL_SPEED * 0.1f,0.0f) );
		activeScene = new Scene.TitleScene();
		activeScene.Initialize (this);
		UpdateState();
	}	
	
	// Update is called once per frame
	void Update ()
	{
		if( activeScene != null )
		{
			activeScene.Update();
		}

		FadeManager.GetInstance().Update();
	}
	
	void OnGUI()
	{
		if( activeScene != null )
		{
			activeScene.OnGUI();
		}
		FadeManager.GetInstance().RenderOnGUI();
	}
	
	//MEMO 状態によってEnemy,Playerのアクションを設定
	void UpdateState()
	{
		// The player and enemy pick their actions from the new state before the scene object is
		// created.
		PlayerObject.SetAction();
		EnemyObject.SetAction();
		// ENEMY_MOVE and STAGE_2ND have no case, so the current scene object stays and is
		// initialized again below.
		switch( GameState )
		{
		case GAME_STATE.TITLE:
			activeScene = new Scene.TitleScene();
			break;
			
		case GAME_STATE.GAME_SETTING:
			activeScene = new Scene.GameSettingScene();
			break;
			
		case GAME_STATE.OPENING_ANIMATION:
			activeScene = new Scene.OpeningAnimationScene();
			break;
		
		case GAME_STATE.HOWTOPLAY:
			activeScene = new Scene.HowToPlayScene();
			break;
			
		case GAME_STATE.STAGE_1ST:
			activeScene = new Scene.GameScene();
			break;
		
		case GAME_STATE.GAME_OVER:
			 activeScene = new Scene.GameOver();
			break;
			
		case GAME_STATE.RESULT:
			// Loads another level and returns before the Initialize call, leaving activeScene
			// unchanged.
			Application.LoadLevel("Result");
			return;
			
		default:
			break;
		}
		
		activeScene.Initialize(this);
		
		// A player with no lives skips the second stage: the setter moves to GAME_OVER and runs
		// this method again from inside this call.
		if( PlayerObject.life == 0 && GameState == GAME_STATE.STAGE_2ND )
		{
			GameState ++;
		}
	}
	
	//MEMO BGM設定
	public void SetTitleBGM()
	{
		// Music goes on the SOUND channel and effects on SE1, so each new effect replaces the one
		// already on SE1.
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SetAudioClip( SoundManager.SOUND_CHANNEL.SOUND,TitleBGM );
	}
	
	//MEMO BGM設定
	public void SetGameBGM()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SetAudioClip( SoundManager.SOUND_CHANNEL.SOUND,GameBGM );
	}
	
	//MEMO SE設定
	public void SetStartSE()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SetAudioClip( SoundManager.SOUND_CHANNEL.SE1,StartSE );
	}

	//MEMO SE設定
	public void SetFishSE()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SetAudioClip( SoundManager.SOUND_CHANNEL.SE1,FishSE );
	}

	//MEMO SE設定
	public void SetHitSE()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SetAudioClip( SoundManager.SOUND_CHANNEL.SE1,HitSE );
	}
	
	//MEMO FeverBGM設定
	public void SetTimeSaleBGM()
	{
		GameObject.Find("SoundManager").GetComponent<SoundManager>().SetAudioClip( SoundManager.SOUND_CHANNEL.SOUND,FeverBGM );
	}
	
	//MEMO How To Playのボタンが押された時
	public void OnClick_HowToPlay()
	{
		GameObject button = GameObject.Find ("HowToPlay");
		button.GetComponent<UISprite>().enabled = false; 
		button.GetComponent<UIButton>().enabled = false;
		button.GetComponent<BoxCollider>().enabled = false;
		// Through the setter this starts the first stage: a GameScene is created and the enemy
		// switches to ShotAction.
		GameState = GAME_STATE.STAGE_1ST;
	}
	
	public void CheckInput()
	{
	}
}
