/*
 * Runs the enemy wave loop in a coroutine that startGame launches after resetting the counters,
 * and that stopGame stops. On each pass, a new wave begins when the enemy count reaches zero, or
 * when the wave timer has run out while waveSkiped is set. It then rewards the player, grows the
 * wave, raises the difficulty and spawns meteors, any boss and the enemies at a set pace. Each
 * spawn delay waits while the game is not in its game state. Update counts nextWaveTimer down, and
 * KilledEnemy lowers the static enemy count.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Standart_SpawnController : MonoBehaviour {
    public GameController gameController;
    public Text timer;
    public float timeBeforeSpawning, timeBetweenEnemies, timeBeforeWaves;
    public int enemiesPerWave;
    /// <summary>
    /// This count is static and lowered by KilledEnemy, so it is shared by every instance.
    /// </summary>
    public static int currentNumberOfEnemies;
    public static float nextWaveTimer;
    public static int waveNumber;
    public static bool waveSkiped = true;
    private Coroutine spawnRoutine;

    public void startGame() {
        timeBetweenEnemies = 0.25f;
        timeBeforeSpawning = 1.5f;
        timeBeforeWaves = 2;
        currentNumberOfEnemies = 0;
        enemiesPerWave = 10;
        nextWaveTimer = 2.5f;
        waveNumber = 0;
        spawnRoutine = StartCoroutine(SpawnEnemies());
    }
    public void stopGame() {
        if (spawnRoutine != null) StopCoroutine(spawnRoutine);
        enabled = false;
    }
    IEnumerator SpawnEnemies() {
        // The first wave starts after the 2.5 seconds set in startGame.
        yield return new WaitForSeconds(nextWaveTimer);
        // Each pass first recounts the tagged enemies if the counter says none are left. If
        // enemies do remain, for example 3, no wave starts unless the timer has also expired.
        while (GameController.gameState == gameStates.game) {
            //Защита от лагов.
            if (currentNumberOfEnemies <= 0 || ((nextWaveTimer <= 0) && waveSkiped)) currentNumberOfEnemies = GameObject.FindGameObjectsWithTag("enemy").Length;
            //Восстановление жизни после прохождения уровня.
            if (currentNumberOfEnemies <= 0 || ((nextWaveTimer <= 0) && waveSkiped)) {
                waveSkiped = true;
                GameController.ps.maxLive += waveNumber * 3;
                // Healing uses the whole seconds left on the wave timer times regeneration, so
                // (int)3.9 gives 3 seconds' worth.
                GameController.ps.live = Mathf.Clamp(GameController.ps.live + (int)nextWaveTimer * GameController.ps.liveRegeneration, 0, GameController.ps.maxLive);
                GameController.ps.updateLiveSystem();
                //Прибавка очков
                float score = Mathf.RoundToInt(Mathf.Clamp(nextWaveTimer, 0, 60) * 1.25f);
                gameController.IncreaseScore(score);
                //Количество противников и время перед следующей волной.
                enemiesPerWave += waveNumber;
                // These use waveNumber before it is incremented. At waveNumber 2, the wave gains 2
                // enemies and the timer is set to 7 seconds.
                nextWaveTimer = waveNumber * 3.5f;
                //Отображение таблички с следующей волной.
                if (waveNumber > 0) gameController.NextWave(waveNumber, enemiesPerWave, score);
                waveNumber++;
                // Difficulty equals the wave number and sets the player's auto-fire reload
                // divisor.
                GameController.difficulty = waveNumber;
                if (waveNumber == 2) GameController.ReportProgress(GPGSIds.achievement_next, 100f, "achievement_next");//Достижение NEXT
                if (waveNumber == 11) GameController.ReportProgress(GPGSIds.achievement_too_easy, 100f, "achievement_too_easy");
                GetComponent<AudioSource>().PlayOneShot(gameController.nextWave);
                StartCoroutine(gameController.showMessageLabel(Translater.wave + waveNumber));
                //Метеориты.
                for (int i = Random.Range(0, waveNumber * 3); i > 0; i--) {
                    // Between 0 and waveNumber*3-1 meteors spawn, and each adds half a second to
                    // the wave timer.
                    gameController.spawnEnemy(gameController.meteor, Random.Range(10, 15));
                    nextWaveTimer += 0.5f;
                }
                while (GameController.gameState != gameStates.game) yield return null;
                // Bosses come only on every fifth wave, one more each time: wave 10 gives 2.
                int bossCount = waveNumber % 5 == 0 ? waveNumber / 5 : 0;
                if (bossCount > 0) {
                    // For example, with 6 bosses and a bossCount of 2, min is 2 and max is 4, so
                    // index 2 or 3 is chosen.
                    int min = Mathf.Clamp((bossCount - 1) * 2, 0, gameController.boss.Length - 2);
                    int max = Mathf.Clamp(bossCount * 2, 0, gameController.boss.Length);
                    gameController.spawnEnemy(gameController.boss[Random.Range(min, max)], 0);
                    yield return new WaitForSeconds(timeBetweenEnemies);
                    while (GameController.gameState != gameStates.game) yield return null;
                }
                // Boss waves split the normal enemies and stretch their spacing: 30 enemies with 2
                // bosses gives 10 enemies, one every 0.75 seconds.
                for (int i = 0; i < enemiesPerWave / (bossCount + 1); i++) {
                    // One more enemy type unlocks each wave, capped at the array length.
                    int randID = Random.Range(0, Mathf.Clamp(waveNumber, 0, gameController.enemy.Length));
                    gameController.spawnEnemy(gameController.enemy[randID], 0);
                    yield return new WaitForSeconds(timeBetweenEnemies * (bossCount + 1));
                    while (GameController.gameState != gameStates.game) yield return null;
                }
            }
            // With no wave due, the loop checks again every timeBeforeWaves seconds.
            yield return new WaitForSeconds(timeBeforeWaves);
            while (GameController.gameState != gameStates.game) yield return null;
        }
    }
    void Update() {
        if (GameController.gameState == gameStates.game) {
            if (nextWaveTimer > 0) nextWaveTimer -= Time.deltaTime;
            // The debug countdown and enemy count are written only in beta builds.
            if (GameController.BETAVERSION) {
                timer.text = "Осталось времени: ";
                if (nextWaveTimer > 5) timer.text += Mathf.Round(nextWaveTimer);
                else timer.text += System.Math.Round(nextWaveTimer, 2);
                timer.text += "\nОсталось противников: " + currentNumberOfEnemies;
            }
        }
    }
    public void KilledEnemy() {
        currentNumberOfEnemies--;
    }
    public void debug() {
        // Resyncs the counter with the enemies actually present in the scene.
        currentNumberOfEnemies = GameObject.FindGameObjectsWithTag("enemy").Length;
    }
}
