/*
 * Controls the enemy by game state. Each time the game manager changes state it calls SetAction,
 * which picks the delegate that Update runs every frame: wait, shoot or move along z. Shooting
 * adds up frame time and raises the difficulty index as the score manager's run length passes
 * thresholds. When the interval is reached it spawns a bullet, fish or gold fish prefab and hands
 * two random values to its Bullet.Shot. Moving steps the enemy toward z 5 during ENEMY_MOVE, then
 * advances the game state, or toward z 1 during GAME_OVER.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	const float FIRST_POSITION			= 10.0f;
	const float SECOND_POSITION			= 5.0f;
	const float THIRD_POSITION			= 1.0f;
	const int	MOVE_TIME				= 2;
	const float MOVE_SPEED				= 1 / 12f;

	delegate void EnemyAction();
	/// <summary>
	/// Null until SetAction is first called, so Update does nothing before the first state change.
	/// </summary>
	EnemyAction	action	= null;

	/// <summary>
	/// These arrays share the difficult index; DIFFICULT_CHANGE_ARRAY[i] is the run length that
	/// raises difficulty from i to i+1, and a 0 entry stops further increases.
	/// </summary>
	public float[] SHOT_DELTA_TIME_ARRAY	= null;
	public int[]   SHOT_FISH_RATE_ARRAY		= null;
	public float[] DIFFICULT_CHANGE_ARRAY	= null;
	private float   shotDeltaTime			= 0f;
	private int		difficult				= 0;
	
	private Player playerObject		= null;
	public bool isFishUp			= false;
	public int  StartFishNum		= 0;
	private int GoldFishLength		= 200;
	
	public GameObject bulletPrefab		= null;
	public GameObject fishPrefab		= null;
	public GameObject GoldFishPrefab	= null;
	private Bullet    bulletScript		= null;
	
	private GamePlayManager gameManager	= null;
	private ScoreManager length			= null;
	
	public Player PlayerObject
	{
		get
		{
			// Looked up by object name on first access and cached, so the named object must exist
			// in the scene by then.
			if( playerObject == null )
			{
				playerObject = GameObject.Find( "Player" ).GetComponent<Player>();
			}
			return playerObject;
		}
	}
	
	public Bullet BulletScript
	{
		get
		{
			if( bulletScript == null )
			{
				bulletScript = bulletPrefab.GetComponent<Bullet> ();
			}
			return bulletScript;
		}
	}
	
	public GamePlayManager GameManager
	{
		get
		{
			if( gameManager == null )
			{
				gameManager = GameObject.Find( "GameManager" ).GetComponent<GamePlayManager>();
			}
			return gameManager;
		}
	}
	
	public ScoreManager Length
	{
		get
		{
			if( length == null )
			{
				length = GameObject.Find( "ScoreManager" ).GetComponent<ScoreManager>();
			}
			return length;
		}
	}
	
	
	public void Initialize()
	{
		transform.position = new Vector3( 0.0f, 0.5f, FIRST_POSITION );
		shotDeltaTime = 0f;
		difficult = 0;
	}

	void Start()
	{
	}

	void Update ()
	{
		if( action != null )
		{
			action();
		}
	}
	
	public void SetAction()
	{
		switch( GameManager.GameState )
		{
			case GamePlayManager.GAME_STATE.TITLE:
				action = WaitAction;
			break;
			
			case GamePlayManager.GAME_STATE.OPENING_ANIMATION:
				// Each saved flag is read and cleared, so it applies to one run only: SHARED adds
				// 3 to the fish rate, the other forces the first three shots to be fish.
				isFishUp = SaveManager.GetBool( "SHARED" );
				SaveManager.Save( "SHARED", false );
				if( SaveManager.GetBool( "REVIEW") )
				{
					StartFishNum = 3;
					SaveManager.Save( "REVIEW", false );
				}
				action = WaitAction;
			break;
			
			case GamePlayManager.GAME_STATE.STAGE_1ST:
				action = ShotAction;
			break;
			
			case GamePlayManager.GAME_STATE.ENEMY_MOVE:
				action = MoveAction;
			break;
			
			case GamePlayManager.GAME_STATE.STAGE_2ND:
				action = ShotAction;
				// With life 0 the game manager moves on to GAME_OVER right after this, so only a
				// living player's texture changes.
				if( PlayerObject.life != 0 )
				{
					PlayerObject.ChangeTexture();
				}
			break;
			
			case GamePlayManager.GAME_STATE.GAME_OVER:
				action = MoveAction;
			break;

			default:
			break;
		}
	}
	
	void WaitAction()
	{
	}
	
	void UpdateDifficult()
	{
		// Rises at most one level per frame; with {100, 300, 0} it becomes 1 at run length 100,
		// becomes 2 at 300, and then stays at 2 because that entry is 0.
		if( DIFFICULT_CHANGE_ARRAY[difficult] != 0 &&
			DIFFICULT_CHANGE_ARRAY[difficult] <= Length.RunLength )
		{
			difficult ++;
		}
	}
	
	void ShotAction()
	{
		shotDeltaTime += Time.deltaTime;
		UpdateDifficult();
		
		if( shotDeltaTime >= SHOT_DELTA_TIME_ARRAY[difficult] )
		{
			Shot ();
			shotDeltaTime = 0f;
		}
	}
	
	void Shot()
	{
		int fishRate = SHOT_FISH_RATE_ARRAY[difficult];
		if (isFishUp)
		{
			fishRate += 3;
		}
		// Integer Random.Range excludes the upper bound, giving 0 to 98; a rate of 10 means 10 of
		// those 99 values produce a fish.
		bool fishFlag = Random.Range (0, 99) < fishRate;
		if( PlayerObject.isFever )
		{
			fishFlag = true;
		}
		// shotFlag is -1, 0 or 1 and shotRoute is 0, 1 or 2; a gold fish forces shotFlag to 0.
		int shotFlag = Random.Range (-1, 2);
		int shotRoute = Random.Range (0, 3);
		
		// The start fish override the roll and fever, but the gold fish check below still wins
		// over all of them.
		if (StartFishNum != 0)
		{
			fishFlag = true;
			StartFishNum--;
		}
		
		GameObject shot;
		if( GoldFishLength <= Length.RunLength )
		{
			GoldFishLength += 200;
			shot = Instantiate(	GoldFishPrefab, 
			                      	new Vector3( transform.position.x,transform.position.y + 1.3f,transform.position.z - 1.5f ), 
		                        	transform.rotation 
			           			) as GameObject;
			shotFlag = 0;
			shot.transform.Rotate( new Vector3(90f,0f,0f) );
		}
		else if( fishFlag )
		{
			shot = Instantiate(	fishPrefab, 
			                      	new Vector3( transform.position.x,transform.position.y + 1.3f,transform.position.z - 1.5f ), 
		                        	transform.rotation 
			           			) as GameObject;
			shot.transform.Rotate( new Vector3(90f,0f,0f) );
		}
		else
		{
			shot = Instantiate(	bulletPrefab, 
			                      	new Vector3( transform.position.x,transform.position.y + 1.5f,transform.position.z - 1.5f ), 
		                        	transform.rotation 
			           			) as GameObject;
			shot.transform.Rotate( new Vector3(-45f,0f,0f) );
		}
		
		shot.GetComponent<Bullet>().Shot( shotFlag , shotRoute );
	}
	
	void MoveAction()
	{
		// Steps a fixed 1/12 unit per frame rather than per second, so going from 10 to 5 takes 60
		// frames.
		float nextZ = transform.position.z - MOVE_SPEED;
		float moveDest;
		if( GameManager.GameState == GamePlayManager.GAME_STATE.ENEMY_MOVE )
		{
			moveDest = SECOND_POSITION;
		}
		else
		{
			moveDest = THIRD_POSITION;
		}
		
		if(nextZ <= moveDest)
		{
			nextZ = moveDest;
			// On arrival, ENEMY_MOVE steps to STAGE_2ND through the setter, which calls SetAction
			// again and switches to ShotAction; in GAME_OVER the enemy just stays at
			// THIRD_POSITION.
			if( GameManager.GameState == GamePlayManager.GAME_STATE.ENEMY_MOVE )
			{
				GameManager.GameState++;
			}
		}
		
		transform.position = new Vector3 (transform.position.x, transform.position.y, nextZ);
	}
	
	void OpeningAnimation()
	{
	}
	
	void GameEndAction()
	{
	}
}
