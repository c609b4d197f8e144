/*
 * Moves an object at speed units per second straight toward the ship named playerShip, and can
 * also turn it.
 */
using UnityEngine;

public class MoveTowardsPlayer : MonoBehaviour {
	public float speed = 1f;
	Transform player;
	public bool rotate;


	// Use this for initialization
	void Start () {
		// The ship is looked up only once, so an object that starts outside gameplay never moves.
		if(GameController.gameState == gameStates.game){
			player = GameObject.Find("playerShip").transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(player != null){
			Vector3 dir = player.position - transform.position;
			dir.Normalize();
			float moveDistance = speed * Time.deltaTime;
			transform.position = transform.position + dir * moveDistance;
			if(rotate){
				float dX = transform.position.x - player.position.x;
				float dY = transform.position.y - player.position.y;
				float rotateDegree = Mathf.Atan2(dY, dX) * Mathf.Rad2Deg;
				// The angle points from the player to the object, so subtracting 90 turns the
				// object's local up away from the player.
				transform.rotation = Quaternion.Euler(new Vector3(0, 0, rotateDegree - 90));
			}
		}
	}
}
