/*
 * Moves a shot forward each gameplay frame and destroys it when its lifetime runs out, or on
 * touching a shield if it is an enemy shot.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour {
	public float lifetime = 2;
	public float speed = 5;
	public float damage = 1;
	public bool notDieWithVizibleZone;
	public byte laserType;

	private float borderSizeX, borderSizeY;

	// Use this for initialization
	void Start () {
		// The int Range excludes 150, so about one shot in 150 gets doubled damage and size.
		if(Random.Range(0, 150) == 0){
			damage *= 2;
			transform.localScale *= 2;
		}
		
		borderSizeX = PlayerScript.borderSizeX * 1.1f;
		borderSizeY = PlayerScript.borderSizeY * 1.1f;
	}

	//Каждый фрейм
	void Update () {
		if(GameController.gameState == gameStates.game){
			transform.Translate(Vector3.up * Time.deltaTime * speed);
			if(lifetime <= 0){
				Destroy(gameObject);
			}else{
				// Lifetime only drains outside the player border enlarged by 10%, unless
				// notDieWithVizibleZone is false, in which case it drains everywhere.
				if(transform.localPosition.x < -borderSizeX || transform.localPosition.x > borderSizeX || transform.localPosition.y < -borderSizeY || transform.localPosition.y > borderSizeY || !notDieWithVizibleZone){
					lifetime -= Time.deltaTime;
				}
			}
		}
	}

	//Столкновение с триггером
	void OnTriggerEnter2D(Collider2D collision) {
		if(collision.gameObject.name.Contains("iShield") && gameObject.tag == "enemyWearpon"){
			Destroy(gameObject);
		}
	}
}
