using UnityEngine;

/// <summary>
/// A shot thrown by Enemy. It flies from where it was made to the player's line in FLIGHT_TIME
/// seconds, swinging in from one side, and keeps its course until it is behind the player. The hit
/// itself is Player.OnTriggerEnter through the colliders.
/// </summary>
public class Bullet : MonoBehaviour
{
	const float LANE_WIDTH		= 1.5f;
	const float PLAYER_LINE_Y	= 0.5f;
	const float SWING_WIDTH		= 2.0f;
	const float BEHIND_PLAYER	= -2.0f;

	public float FLIGHT_TIME	= 1.5f;

	private Vector3 startPosition;
	private Vector3 endPosition;
	private int		swingSide	= 0;
	private float	flightTime	= 0f;
	private bool	isShot		= false;

	// shotRoute 0, 1, 2 is the lane it ends in (x -1.5, 0, 1.5); shotFlag -1, 0, 1 the side it
	// swings in from.
	public void Shot( int shotFlag, int shotRoute )
	{
		startPosition	= transform.position;
		endPosition		= new Vector3( ( shotRoute - 1 ) * LANE_WIDTH, PLAYER_LINE_Y, 0.0f );
		swingSide		= shotFlag;
		flightTime		= 0f;
		isShot			= true;
	}

	void Update ()
	{
		if( !isShot )
		{
			return;
		}
		flightTime += Time.deltaTime;
		float rate = flightTime / FLIGHT_TIME;
		Vector3 position = startPosition + ( endPosition - startPosition ) * rate;
		if( rate < 1.0f )
		{
			position.x += swingSide * SWING_WIDTH * rate * ( 1.0f - rate );
		}
		transform.position = position;
		
		if( position.z < BEHIND_PLAYER )
		{
			Destroy( gameObject );
		}
	}
}
