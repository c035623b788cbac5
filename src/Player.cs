/*
 * Drives the single player character that persists across scenes. Awake keeps the first instance
 * and calls Initialize, which resets position and lanes and sets life to 1, or to 2 when a daily
 * login bonus applies according to two saved day strings. While isMove is true, Update runs the
 * fever timer and steers the player toward the touch point, with the Toy following on x.
 * OnTriggerEnter handles items, fever pickups and hits, the last of which advance the game state
 * and spend a life. The costume helpers reuse the vx that Update last left.
 */
using UnityEngine;
using System;

public class Player : MonoBehaviour
{
    // プレイヤーの行動状態
    public enum RUN_STATE
    {
        RUN,
        MOVE,
    };

    // プレイヤーが移動するライン
    public int PLAYER_RUN_LINE_CENTER;
    /// <summary>
    /// With the defaults the lanes are -1, 0 and 1, since the center field has no initializer and
    /// starts at 0.
    /// </summary>
    public int PLAYER_RUN_LINE_LEFT = -1;
    public int PLAYER_RUN_LINE_RIGHT = 1;

    /// <summary>
    /// Set by the first Awake. Any later Player destroys its own game object.
    /// </summary>
    private static Player Instance = null;

    public int NowRunLine;
    public int NextRunLine;

    public float MOVE_FRAME_COUNT = 1.0f;
    /// <summary>
    /// Update sets this to 1, -1 or 0 as a per-frame step. ChangeCostume and StopChangeCostume
    /// instead read it as units per second and as an edge position.
    /// </summary>
    float vx;

    // 残機データ
    public int life;
    private GamePlayManager gameManager;

    /// <summary>
    /// Looks up the manager by name on first use and reuses it after that. OnTriggerEnter does its
    /// own lookup instead of using this property.
    /// </summary>
    public GamePlayManager GameManager {
        get {
            if (gameManager == null) {
                gameManager = GameObject.Find("GameManager").GetComponent<GamePlayManager> ();
            }
            return gameManager;
        }
    }

    private ScoreManager score;

    public ScoreManager Score {
        get {
            if (score == null) {
                score = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
            }
            return score;
        }
    }

    private GameObject toy;
    public GameObject Toy {
        get {
            if (toy == null) {
                toy = GameObject.Find("Toy");
            }
            return toy;
        }
    }

    // 特売フラグ
    public bool isSpecialSell = false;

    public bool isMove = false;
    public bool isFever = false;
    float FeverTime = 0.0f;
    /// <summary>
    /// A fever lasts 4.5 s, or 4.5 + 2.3 = 6.8 s while isSpecialSell is true.
    /// </summary>
    float SPECIAL_SELL_ADD_FEVER_TIME = 2.3f;
    float FEVER_TIME = 4.5f;

    /// <summary>
    /// Keys for day strings stored in the "yyyy-MM-dd" format.
    /// </summary>
    private string LAST_LOGIN_DAY = "LAST_LOGIN_DAY";
    private string LIFE_BONUS_DAY = "LIFE_BONUS_DAY";

    public Texture texture1;
    public Texture texture2;
    public Texture texture3;

    void Awake() {
        if( Instance == null ) {
            Instance = this;
            DontDestroyOnLoad( gameObject );
        } else {
            // Destroy takes effect later, so the duplicate still runs Initialize below.
            Destroy( gameObject );
        }

        // 初期化
        Initialize();
    }

    public void Initialize() {
        // 初期化
        transform.position = new Vector3 (0,0.5f,0);
        NowRunLine = PLAYER_RUN_LINE_CENTER;
        NextRunLine = PLAYER_RUN_LINE_CENTER;
        State = RUN_STATE.RUN;
        vx = 0;
        life = 1;
        // Today at midnight. Parsed "yyyy-MM-dd" strings are also at midnight, so every difference
        // below is a whole number of days.
        DateTime nowDate = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,0,0,0);
        string bonusDate = SaveManager.GetString(LIFE_BONUS_DAY);
        isMove = false;

        if (bonusDate != string.Empty) {
            DateTime date =  System.DateTime.ParseExact(bonusDate, "yyyy-MM-dd", null);
            TimeSpan span = nowDate - date;
            // すでにボーナスでライフが増えている場合は追加しない
            if (span.TotalSeconds == 0) {
                life = 2;
            } else {
                // 前回ログイン時間と現在時刻が1日以上前の場合は、ボーナスを追加
                CheckLife(nowDate);
            }
        } else {
            // 前回ログイン時間と現在時刻が1日以上前の場合は、ボーナスを追加
            CheckLife(nowDate);
        }
       GameObject.Find("Neko").GetComponent<SkinnedMeshRenderer>().material.mainTexture = texture1;

    }

    void CheckLife(DateTime today) {
        string lastLoginDateStr = SaveManager.GetString(LAST_LOGIN_DAY);
        if (lastLoginDateStr != string.Empty) {
            DateTime lastLogin = System.DateTime.ParseExact(lastLoginDateStr, "yyyy-MM-dd", null);
            // The span is zero only when the last login was exactly the day before. For last login
            // on day D, a run on D+1 gives 0 and grants the bonus, D+2 gives one day and no bonus,
            // and D itself gives minus one day and no bonus.
            TimeSpan span = today - lastLogin.AddDays(1);
            // 1日前にログインしている場合はボーナスを追加
            if (span.TotalSeconds == 0) {
                life = 2;
                // ライフアップ時刻をセーブ
                SaveManager.Save(LIFE_BONUS_DAY, today.ToString("yyyy-MM-dd"));
            }
        }
        // 最終ログイン時刻をセーブ
        SaveManager.Save(LAST_LOGIN_DAY, today.ToString("yyyy-MM-dd"));
    }

	// Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
    void Update()
    {
        if (isMove == true) {
            if (isFever == true) {
                // Counts up only while moving. Pickups during a fever do not reset it; only
                // reaching the limit does.
                FeverTime += Time.deltaTime;
                Debug.Log(FeverTime);
                float time = FEVER_TIME;
                if (isSpecialSell == true) {
                    time += SPECIAL_SELL_ADD_FEVER_TIME;
                }
                if (FeverTime > time) {
                    isFever = false;
                    FeverTime = 0.0f;
                    GameObject.Find("Neko").GetComponent<SkinnedMeshRenderer>().material.mainTexture = texture1;
                    GameManager.SetGameBGM();
                }
            }

            float x = 0;
            float move = 0;
            vx = 0;

		    // タッチされているか
		    if( Input.touchCount > 0 )
		    {
                // The touch x is measured from the screen center and scaled so the edges map to
                // ±1.5. For a width of 1000, a touch at 750 gives x = 250 and move = 250 / (500 /
                // 1.5) = 0.75.
                x = Input.GetTouch(0).position.x - Screen.width / 2;
			    if( x != 0 )
			    {
                    move = x / ((Screen.width/2)/1.5f);
			    }

                // Moves at most one unit per frame toward move. If the step would pass it, the
                // player snaps to move and returns early, skipping the common update below. From
                // 0.2 toward 0.75, the step to 1.2 would overshoot, so x becomes 0.75. From -1.5,
                // the step lands at -0.5 through the update below.
                if (transform.position.x < move) {
                    vx = 1;
                    if (transform.position.x + vx > move) {
                        transform.position = new Vector3(move,transform.position.y,transform.position.z);
                        Toy.transform.position = new Vector3(move,Toy.transform.position.y,Toy.transform.position.z);
                        return;
                    }
                }
                if (transform.position.x > move) {
                    vx = -1;
                    if (transform.position.x + vx < move) {
                        transform.position = new Vector3(move,transform.position.y,transform.position.z);
                        Toy.transform.position = new Vector3(move,Toy.transform.position.y,Toy.transform.position.z);
                        return;
                    }
                }
		    }
            else {
                vx = 0;
            }
            // Reached when there is no touch, or when a full step does not overshoot. The Toy
            // copies the player's new x.
            transform.position = new Vector3(transform.position.x + vx,transform.position.y,transform.position.z);
            Toy.transform.position = new Vector3(transform.position.x,Toy.transform.position.y,Toy.transform.position.z);
        }
	}

    // ゲーム移動開始
    void SetGameMoveStart(bool enable)
    {
        isMove = enable;
    }

    /// <summary>
    /// Collisions count only while moving and during the two stage states.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (isMove == true) {
            GamePlayManager gameManager = GameObject.Find("GameManager").GetComponent<GamePlayManager>();
            if (gameManager.GameState == GamePlayManager.GAME_STATE.STAGE_1ST || gameManager.GameState == GamePlayManager.GAME_STATE.STAGE_2ND) {
                if (collider.tag == "Item") {
                    Score.AddFish(1);
                    gameManager.SetFishSE();
                } else if (collider.tag == "Item2") {
                    // Starting a fever here leaves FeverTime as it is.
                    isFever = true;
                    GameObject.Find("Neko").GetComponent<SkinnedMeshRenderer>().material.mainTexture = texture3;
                    gameManager.SetTimeSaleBGM();

                } else {
                    // Fever makes the player ignore every other tag, so nothing is lost.
                    if (isFever == true) {
                        // フィーバー
                        return;
                    }
                    GameObject.Find("Main Camera").GetComponent< Animator >().SetTrigger( "isAnimation" );
                    if (gameManager.GameState == GamePlayManager.GAME_STATE.STAGE_1ST || gameManager.GameState == GamePlayManager.GAME_STATE.STAGE_2ND) {
                        // Moves to the next GAME_STATE member in declaration order, which also
                        // ends further hit handling under the stage check above.
                        gameManager.GameState++;
                        life--;
                        gameManager.SetHitSE();
                        // Hides one life icon per hit: going from 2 to 1 hides Life2, and going
                        // from 1 to 0 hides Life1.
                        switch (life) {
                            case 1: {
                                GameObject.Find("Life2").GetComponent<UISprite>().enabled = false;
                                GameObject.Find("Neko").GetComponent<SkinnedMeshRenderer>().material.mainTexture = texture2;
                            }
                                break;

                            case 0: {
                                GameObject.Find("Life1").GetComponent<UISprite>().enabled = false;
                                GameObject.Find("Neko").GetComponent<SkinnedMeshRenderer>().material.mainTexture = texture2;
                            }
                                break;
                        }
                    }
                }
            }
            
        }
    }

    // プレイヤーの行動状態
    public RUN_STATE State  = RUN_STATE.RUN;


    /// <summary>
    /// The lane buttons only set NextRunLine. NowRunLine is not changed here.
    /// </summary>
    public void OnClick_LeftButton()
    {
        if( NowRunLine != PLAYER_RUN_LINE_LEFT)
        {
            NextRunLine = PLAYER_RUN_LINE_LEFT;
        }
    }

    public void OnClick_CenterButton()
    {
        if( NowRunLine != PLAYER_RUN_LINE_CENTER)
        {
            NextRunLine = PLAYER_RUN_LINE_CENTER;
        }
    }

    public void OnClick_RightButton()
    {
        if( NowRunLine != PLAYER_RUN_LINE_RIGHT)
        {
            NextRunLine = PLAYER_RUN_LINE_RIGHT;
        }
    }

    public void SetAction()
    {
    }

    /// <summary>
    /// Slides the player by vx units per second. On passing x = vx it jumps to -vx and applies the
    /// costume texture. With vx = -1, the player moves left, jumps from -1 to 1 and keeps moving
    /// left.
    /// </summary>
    public void ChangeCostume(CostumeManager costumeManager) {
        transform.position = new Vector3(transform.position.x + vx * Time.deltaTime,transform.position.y,transform.position.z);

        // 左側に入れ替え
        if (vx < 0) {
            if (transform.position.x <= vx) {
                transform.position = new Vector3(-vx,transform.position.y,transform.position.z);
                GameObject.Find("Neko").GetComponent<SkinnedMeshRenderer>().material.mainTexture = costumeManager.GetNekoTexture();
            }
        }
        else {
            if (transform.position.x >= vx) {
                transform.position = new Vector3(-vx,transform.position.y,transform.position.z);
                GameObject.Find("Neko").GetComponent<SkinnedMeshRenderer>().material.mainTexture = costumeManager.GetNekoTexture();
            }
        }
    }

    /// <summary>
    /// Keeps sliding until x crosses 0, then resets to the start position (0, 0.5, 0) and tells the
    /// costume manager the change has ended.
    /// </summary>
    public void StopChangeCostume(CostumeManager costumeManager) {
        transform.position = new Vector3(transform.position.x + vx * Time.deltaTime,transform.position.y,transform.position.z);

        if (vx < 0) {
            if (transform.position.x <= 0) {
                transform.position = new Vector3(0,0.5f,0);
                costumeManager.EndChangeCostume();
            }
        }
        else {
            if (transform.position.x >= 0) {
                transform.position = new Vector3(0,0.5f,0);
                costumeManager.EndChangeCostume();
            }
        }
    }

    public void ChangeTexture() {
        GameObject.Find("Neko").GetComponent<SkinnedMeshRenderer>().material.mainTexture = texture1;
    }
}
