/*
 * Runs the wave mode. startGame launches one coroutine for enemies and one for bosses and meteor
 * waves. Each gameplay frame Update raises the shared difficulty, the player's max life and the
 * score. The coroutines read difficulty, enemiesPerWave and bossTimer, so spawn rate and boss
 * chance follow Update's progress; stopGame halts all three.
 */
using UnityEngine;
using System.Collections;

public class OneWave_SpawnController : MonoBehaviour {
	public GameController gameController;
	public UnityEngine.UI.Text timer;
	public float enemiesPerWave, timeBeforeSpawning, bossTimer;
	public const float maxBossTimer = 1000f;
	private Coroutine spawnRoutine, bossRoutine;

	public void startGame(){
		timeBeforeSpawning = 1.5f;
		enemiesPerWave = 19;
		bossTimer = maxBossTimer;
		spawnRoutine = StartCoroutine(SpawnEnemies());
		bossRoutine = StartCoroutine(bossTimerUpdate());
	}
	
	// Update is called once per frame
	void Update () {
		if(GameController.gameState == gameStates.game){
			// The rate per second is 1 over a divisor based on player level and clamped to 2..10,
			// divided again by difficulty once it is above 1; at level 0 and difficulty 2 that is
			// 1/20 per second.
			GameController.difficulty += Time.deltaTime / Mathf.Clamp((1 - (GameController.playerLevel / 150)) * 10, 2f, 10f) / (GameController.difficulty > 1 ? GameController.difficulty : 1);
			GameController.ps.maxLive += GameController.difficulty / 25 * Time.deltaTime;
			GameController.ps.updateLiveSystem();

			if(GameController.BETAVERSION){
				timer.text = "Сложность: " + System.Math.Round(GameController.difficulty, 2);
			}

			bossTimer -= Time.deltaTime;
			gameController.IncreaseScore(Time.deltaTime * 1.5f);
		}
	}

	//Остановить спавн
	public void stopGame(){
		StopCoroutine(spawnRoutine);
		StopCoroutine(bossRoutine);
		enabled = false;
	}

	//Спавн босса
	IEnumerator bossTimerUpdate(){
		yield return new WaitForSeconds(timeBeforeSpawning);
		while(GameController.gameState == gameStates.game){
			// The int Range over the rounded timer gives about 6 chances in 1000 per loop at
			// first, and a boss grows likelier as bossTimer counts down.
			if(GameController.difficulty > 2f && Random.Range(0, Mathf.RoundToInt(bossTimer)) <= 5){
				print(Random.Range(0, Mathf.RoundToInt(bossTimer)) <= 5);
				// The boss tier is nonzero only when rounded difficulty is a multiple of 5:
				// difficulty 10 gives tier 2 and, given enough bosses, index 2 or 3, while tier 0
				// gives Range(0, 0), which is index 0.
				int levelForBoss = Mathf.RoundToInt(GameController.difficulty) % 5 == 0 ? Mathf.RoundToInt(GameController.difficulty) / 5 : 0;
				int minBossID = Mathf.Clamp((levelForBoss - 1) * 2, 0, gameController.boss.Length - 2);
				int maxBossID = Mathf.Clamp(levelForBoss * 2, 0, gameController.boss.Length);
				gameController.spawnEnemy(gameController.boss[Random.Range(minBossID, maxBossID)]); //New bossID from level
				GameController.ps.maxLive += GameController.difficulty * 5;
				GameController.ps.live += GameController.difficulty * 4;
				bossTimer = maxBossTimer * (Random.Range(0.9f, 1.1f));
				enemiesPerWave *= 0.9f;
				timeBeforeSpawning = 60f / enemiesPerWave;
			}
			int countMeteors = Mathf.Clamp(Mathf.RoundToInt(GameController.difficulty / 3), 1, 5);
			for(int i = 0; i < countMeteors; i++){
				gameController.spawnEnemy(gameController.meteor, Random.Range(10, 15));
			}
			yield return new WaitForSeconds(5); //Wait before spawn meteros wawe
			while(GameController.gameState != gameStates.game){
				yield return null;
			}
		}
	}

	//Спавн противников
	IEnumerator SpawnEnemies(){
		yield return new WaitForSeconds(timeBeforeSpawning); //Wait before spawn start
		while(GameController.gameState == gameStates.game){
			// A float Range up to the difficulty, capped at the last index and then rounded, so
			// higher difficulty unlocks later enemy types.
			int randID = Mathf.RoundToInt(Random.Range(0, Mathf.Clamp(GameController.difficulty, 0, gameController.enemy.Length - 1)));
			gameController.spawnEnemy(gameController.enemy[randID], Random.Range(10, 15));
			enemiesPerWave += Mathf.Clamp(GameController.playerLevel / 30, 0.5f, 2) / GameController.difficulty;
			// The starting 19 per minute gives about 3.2 seconds between spawns; each spawn raises
			// the rate, by less as difficulty grows.
			timeBeforeSpawning = 60f / enemiesPerWave;
			yield return new WaitForSeconds(timeBeforeSpawning);
			while(GameController.gameState != gameStates.game){
				yield return null;
			}
		}
	}
}
