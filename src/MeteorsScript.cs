/*
 * Runs one meteor: it gets random health and a matching scale at spawn, drifts toward the origin
 * unless frozen, and shrinks as damage lowers its size. Laser and ship hits go through takeDamage,
 * which calls Kill at zero health; Kill spawns the explosion, shakes the camera, reports the score
 * and may drop a bonus.
 */
using UnityEngine;

public class MeteorsScript : MonoBehaviour {
	public Transform explosion;
	public GameObject[] bonus;
	public Sprite[] meteors;
	public float health, score, maxHealth;
	float maxSize;
	public AudioClip hitSound;
	public float size, freezeTime;

	// Use this for initialization
	void Start () {
		maxSize = (11 + GameController.playerLevel / 4);
		health = maxHealth = Random.Range(3, maxSize);
		GetComponent<SpriteRenderer>().sprite = meteors[Random.Range(0, meteors.Length)];
		// Scale lies between just above 1 and 2; for example, health 5.5 with maxSize 11 gives
		// 1.5.
		size = health / maxSize + 1;
		transform.localScale = new Vector2(size, size);
		gameObject.GetComponent<Rigidbody2D>().rotation = Random.Range(0, 360);
		score = Mathf.RoundToInt(maxHealth / 2);
	}
	
	// Update is called once per frame
	void Update () {
		if(GameController.gameState == gameStates.game){
			if(freezeTime <= 0){
				if(GetComponent<SpriteRenderer>().color != Color.white){
					GetComponent<SpriteRenderer>().color = Color.white;
				}
				Vector3 moveDir = new Vector3(0, 0, transform.position.z) - transform.position;
				moveDir.Normalize();
				// Moves 0.3 units per second toward (0, 0) and keeps its own z.
				transform.position = transform.position + moveDir * (0.3f * Time.deltaTime);
			}else{
				freezeTime -= Time.deltaTime;
			}
			// After damage lowers size, the scale shrinks by 2 per second until it is no longer
			// larger than size.
			if(transform.localScale.x > size){
				float newSize = transform.localScale.x - Time.deltaTime * 2;
				transform.localScale = new Vector2(newSize, newSize);
			}
		}
	}

	public void addFreeze(float time){
		freezeTime += time;
		if(freezeTime > 0){
			GetComponent<SpriteRenderer>().color = Color.blue;
		}
	}

	void OnTriggerEnter2D(Collider2D theCollision){
		if((theCollision.gameObject.tag == "weapon" || theCollision.gameObject.tag == "enemyWearpon")){
			takeDamage(theCollision.gameObject.GetComponent<LaserScript>().damage);
			Destroy(theCollision.gameObject);
			if(health > 0){
				GetComponent<AudioSource>().PlayOneShot(hitSound);
			}
		}

		if(theCollision.gameObject.name.Contains("playerShip")){
			// Passing full health always kills: even frozen, health minus five times itself is not
			// positive.
			takeDamage(health);
		}
	}

	public void takeDamage(float damage){
		if(freezeTime > 0){
			health -= damage * 5;
		}else{
			health -= damage;
		}
		if(health <= 0) {
			Kill(true);
		} else {
			size = health / maxSize + 1;
		}
	}

	public void Kill(bool getScores = true){
		// A second hit in the same physics step finds the meteor already killed.
		if(!enabled) return;
		enabled = false;
		if(explosion){
			//Instantiate explode
			Destroy(Instantiate(explosion, transform.position, transform.rotation, GameController.objectParent).gameObject, 2);
		}
		Destroy(gameObject);
		CameraShake.Shake(0.5f, maxHealth / 50);
		if(getScores){
			GameController gC = GameObject.Find("Main Camera").GetComponent<GameController>();
			//Прибавить очков
			gC.IncreaseScore(score);
			gC.DestroyMeteor(this);
		}
		// Example: maxHealth equal to maxSize and difficulty 7 reduce this to a roll of at least
		// 0.5, about an even chance; smaller meteors or lower difficulty need a higher roll.
		if(Random.Range(0f, 1f) * (maxHealth / maxSize) * (GameController.difficulty / 7) >= 0.5f){
			Instantiate(bonus[Random.Range(0, bonus.Length)], transform.position, Quaternion.Euler(Vector3.zero), GameController.objectParent);
		}
	}
}
