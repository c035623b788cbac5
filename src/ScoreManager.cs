/*
 * Keeps one persistent instance that tracks a run's distance and fish count and builds up a saved
 * lifetime distance. Initialize sets the step that each AddLength call adds, and Save adds the run
 * to the saved total.
 */
using UnityEngine;

/// <summary>
/// スコアを管理する
/// </summary>
public class ScoreManager : MonoBehaviour {

	// 総走行距離のキー
	private const string TOTAL_LENGTH = "TOTAL_LENGTH";
	
	// 走行速度のテーブル（Inspectorで設定する）
	public float[] RunSpeedTable;

	static ScoreManager instance = null;

	// パライティ
	private float score;			// スコア
	private float runLength;		// m走行したか
	private int fishNum;			// ゲットした魚の数
	private float totalLength;		// 総走行距離
	private float LENGTH = 0.21f;	// 1フレームの走行距離

	// プロパティー
	public float Score
	{
		set { score = value; }
		get { return score; }
	}
	public float RunLength
	{
		set { runLength = value; }
		get { return runLength; }
	}
	public int FishNum
	{
		set { fishNum = value; }
		get { return fishNum; }
	}
	public float TotalLength
	{
		get { return totalLength; }
	}

	void Awake()
	{
		// The first instance survives scene loads, and any later copy destroys its own object and
		// skips the setup below.
		if( instance == null ) instance = this;
		else { Destroy( gameObject ); return; }
		DontDestroyOnLoad( gameObject );

		score = 0;
		runLength = 0;
		fishNum = 0;

		// セーブデータをロード
		totalLength = SaveManager.GetFloat( TOTAL_LENGTH );
	}

	// 初期化
	void Start()
	{
		Initialize();
	}
	
	public void Initialize ()
	{
		score = 0;
		runLength = 0;
		fishNum = 0;
		int level = MissionData.GetInstance().RunSpeedLevel;
		// The level must be a valid index into RunSpeedTable, or this line throws.
		LENGTH = RunSpeedTable[level];
	}

	void Update()
	{
	}

	// 走行距離を加算
	public void AddLength()
	{
		// 走行距離加算
		runLength += LENGTH;

		// UI更新
		int length = (int)(runLength * 100);
		// Shows hundredths, least significant digit first: 12.345 becomes 1234, so Score1 to
		// Score4 show 4, 3, 2 and 1, and Score5 to Score7 show 0.
		for( int i = 0; i < 7; ++i ) {
			int num = length % 10;
			int scoreNum = i + 1;
			GameObject.Find( "Score" + scoreNum ).GetComponent<UISprite>().spriteName = num.ToString();
			length /= 10;
		}
	}

	// 魚をゲット
	public void AddFish( int num )
	{
		fishNum += num;
	}

	// スコアをセーブ
	public void Save()
	{
		// Each call adds the current RunLength again, so repeated calls count the same run more
		// than once.
		totalLength += RunLength;
		SaveManager.Save( TOTAL_LENGTH, totalLength );
	}
}
