using UnityEngine;

public class EnemyScript : MonoBehaviour {
	public bool boss, subEnemy, freezeResist;
	public float health, maxHealth, score, atCollisionDamege;
	public byte enemyType;
	public LaserScript wearpon;
	public float timeBetweenFires = 2, hookDistance;
	float fireWait, freezeTime;

	// Use this for initialization
	void Start () {
		health = maxHealth;
		fireWait = timeBetweenFires;
		if(boss){
			// The boss bar sums the health of every boss of the wave against their total maximum.
			GameController.bossES.Add(this);
			GameController.maxBossHP += maxHealth;
			GameController.bossWave = true;
			GameObject.Find("Main Camera").GetComponent<GameController>().CounterBossHPAnim.SetBool("Open", true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameController.gameState == gameStates.game){
			if(freezeTime <= 0){
				if(GetComponent<SpriteRenderer>().color != Color.white){
					GetComponent<SpriteRenderer>().color = Color.white;
					GetComponent<MoveTowardsPlayer>().enabled = true;
				}
				fireWait -= Time.deltaTime;
				if(wearpon != null && fireWait <= 0){
					// The laser leaves along the enemy's facing, which MoveTowardsPlayer keeps on the ship.
					Instantiate(wearpon, transform.position, transform.rotation, GameController.objectParent);
					fireWait = timeBetweenFires;
				}
				if(hookDistance > 0 && GameController.ps != null){
					if((GameController.ps.transform.position - transform.position).magnitude <= hookDistance){
						GameController.ps.addHook(gameObject);
					}else{
						GameController.ps.subHook(gameObject);
					}
				}
			}else{
				freezeTime -= Time.deltaTime;
			}
		}
	}

	public void addFreeze(float time){
		freezeTime += time;
		// Frozen enemies stand still until Update turns them white again.
		if(freezeTime > 0){
			GetComponent<SpriteRenderer>().color = Color.blue;
			GetComponent<MoveTowardsPlayer>().enabled = false;
		}
	}

	void OnTriggerEnter2D(Collider2D theCollision){
		if(theCollision.gameObject.tag == "weapon"){
			// Frozen enemies take five times the damage.
			float damage = theCollision.gameObject.GetComponent<LaserScript>().damage;
			health -= freezeTime > 0 ? damage * 5 : damage;
			Destroy(theCollision.gameObject);
			if(health <= 0){
				Kill();
			}
		}
	}

	public void Kill(){
		// A second hit in the same physics step finds the enemy already killed.
		if(!enabled) return;
		enabled = false;
		if(GameController.ps != null){
			GameController.ps.subHook(gameObject);
		}
		// GameController scores the kill, counts it for the wave and destroys this enemy.
		GameObject.Find("Main Camera").GetComponent<GameController>().KilledEnemy(this);
	}
}
