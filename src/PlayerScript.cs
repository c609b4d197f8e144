/*
 * Controls the player ship each frame while GameController.gameState is game. It reads the move
 * and fire axes, moves the ship and keeps it inside a fixed box, and fires the selected laser with
 * a cooldown for each weapon. It also runs the timed effects: double shot, auto fire, freeze and
 * the hook drag. Collisions and enemy shots take life, and each change of life goes through
 * updateLiveSystem, which updates the text, sets the splash image's target alpha and destroys the
 * ship at zero. Hooking objects register through addHook and subHook, and the number of them fills
 * hookResistTime, which slows movement and picks the hook sprite. Start must run first, because it
 * allocates timeTilNextFire and finds the UI objects by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {
    /// <summary>
    /// Movement clamps the position to plus or minus these values on each axis.
    /// </summary>
    public static float borderSizeX = 8.5f, borderSizeY = 4.5f;
    /// <summary>
    /// liveRegeneration is life per second, added only when the ship is not frozen and life is
    /// between 0 and maxLive.
    /// </summary>
    public float live = 100, maxLive = 100, liveRegeneration;
    public Text counterLive;
    public Image splashLive;
    /// <summary>
    /// This is the target alpha for splashLive, and Update moves the real alpha toward it at 0.5
    /// per second.
    /// </summary>
    private float splashLiveVisible;
    public AudioClip powerDown, lowLive;
    private float signalOfLowLifeWait;
    public AudioClip userDestroy;
    public Transform explosion;
    public float playerSpeed = 2;
    private Vector3 lastMovement = new Vector3();
    private float currentSpeed;
    public Transform[] laser;
    /// <summary>
    /// laserAccess is the number of usable weapons, so fireType stays in 0..laserAccess-1 for every
    /// per-weapon array.
    /// </summary>
    public int laserAccess;
    public float[] damage;
    public Sprite[] wearponIcons;
    public float[] timeBetweenFires;
    /// <summary>
    /// Holds the cooldown left for each weapon, but Update only counts down the current one.
    /// </summary>
    private float[] timeTilNextFire;
    private int fireType;
    public AudioClip[] shootSound;
    public AudioClip[] bonusPickUp;
    public Image shotRestartImage;
    public float doubleShotTime = 0;
    private SpriteRenderer hook;
    public Sprite[] hooks;
    /// <summary>
    /// Runs from 0 to maxHookResistTime. It fills by deltaTime for each hook and drains at 2 per
    /// second when no hook is attached.
    /// </summary>
    private float hookResistTime;
    public float maxHookResistTime = 4;
    private float hookRotate;
    public float freezeTime;
    private float autoFireReload = 0;
    private float autoFireRotate = 0;
    public float autoFire;
    private ArrayList hookParents = new ArrayList();
    public float freezeDef = 1;

    void Start() {
        // Must come before nextWearpon below, which writes into this array.
        timeTilNextFire = new float[laserAccess];
        counterLive = GameObject.Find("CounterLive").GetComponent<Text>();
        shotRestartImage = GameObject.Find("ShotRestartImage").GetComponent<Image>();
        splashLive = GameObject.Find("SplashLive").GetComponent<Image>();
        // The reload widget is shown only when there is more than one weapon to switch between.
        shotRestartImage.transform.parent.gameObject.SetActive(laserAccess > 1);
        hook = transform.GetChild(0).GetComponent<SpriteRenderer>();
        // The integer Random.Range excludes its upper bound, so the start weapon is always a valid
        // index.
        nextWearpon(Random.Range(0, laserAccess));
        updateLiveSystem();
    }
    void Update() {
        if (GameController.gameState == gameStates.game) {
            if (Input.GetButtonDown("NextWearpon")) nextWearpon();
            // For example, with target 0.4 and alpha 0.7, the alpha drops by deltaTime/2 each
            // frame and reaches the target in about 0.6 seconds.
            if (splashLiveVisible > splashLive.color.a) splashLive.color = new Color(1, 1, 1, splashLive.color.a + Time.deltaTime / 2);
            if (splashLiveVisible < splashLive.color.a) splashLive.color = new Color(1, 1, 1, splashLive.color.a - Time.deltaTime / 2);
            //Сигналы
            if (live / maxLive <= 0.25f) {
                // At or below 25% life, the warning sound repeats once per second.
                if (signalOfLowLifeWait > 0) signalOfLowLifeWait -= Time.deltaTime;
                else {
                    signalOfLowLifeWait = 1;
                    GameController.soundSourse.PlayOneShot(lowLive);
                }
            }
            //Крюк
            if (hookParents.Count > 0 && hookResistTime < maxHookResistTime) {
                // For example, two hooks with maxHookResistTime 4 fill the bar in 2 seconds.
                hookResistTime = Mathf.Clamp(hookResistTime + Time.deltaTime * hookParents.Count, 0, maxHookResistTime);
                float hookHealth = hookResistTime / maxHookResistTime;
                // The fill ratio picks the sprite: thirds choose hooks[0..2], full chooses
                // hooks[3] and zero clears it.
                if (hookHealth <= 0) hook.sprite = null;
                else if (0 < hookHealth && hookHealth < 0.33f) hook.sprite = hooks[0];
                else if (0.33f < hookHealth && hookHealth < 0.66f) hook.sprite = hooks[1];
                else if (0.66f < hookHealth && hookHealth < 1) hook.sprite = hooks[2];
                else if (hookHealth >= 1) hook.sprite = hooks[3];
            } else if (hookParents.Count <= 0 && hookResistTime > 0) {
                // With no hooks left, the bar drains twice as fast as one hook fills it, so 4
                // drops to 0 in 2 seconds.
                hookResistTime -= Time.deltaTime * 2;
                float hookHealth = hookResistTime / maxHookResistTime;
                if (hookHealth <= 0) hook.sprite = null;
                else if (0 < hookHealth && hookHealth < 0.33f) hook.sprite = hooks[0];
                else if (0.33f < hookHealth && hookHealth < 0.66f) hook.sprite = hooks[1];
                else if (0.66f < hookHealth && hookHealth < 1) hook.sprite = hooks[2];
                else if (hookHealth >= 1) hook.sprite = hooks[3];
            }
            if (hookResistTime > 0) {
                // The hook spins at 50 degrees per second while any drag remains, wrapped to stay
                // above -360.
                hookRotate -= Time.deltaTime * 50;
                if (hookRotate <= -360) hookRotate += 360;
            }
            // Subtracting the ship's own z keeps the child hook's spin independent of where the
            // ship faces.
            hook.transform.rotation = Quaternion.Euler(new Vector3(0, 0, hookRotate - transform.localEulerAngles.z));
            Movement();
            //Бонусы
            if (doubleShotTime > 0) doubleShotTime -= Time.deltaTime;
            //Автоматическая стрельба III уровень.
            if (autoFire > 0) {
                if (autoFireReload > 0) {
                    autoFireReload -= Time.deltaTime;
                    autoFireRotate += Time.deltaTime * 180;
                    if (autoFireRotate >= 360) autoFireRotate -= 360;
                } else {
                    // Auto-fire shots leave the ship centre at autoFireRotate, which turns 180
                    // degrees per second, so they sweep a circle.
                    Transform shot = Instantiate(laser[fireType], new Vector3(transform.position.x, transform.position.y, 0), Quaternion.Euler(new Vector3(0, 0, autoFireRotate)), GameController.objectParent);
                    shot.GetComponent<LaserScript>().damage = damage[fireType];
                    GameController.soundSourse.PlayOneShot(shootSound[fireType], GameController.soundSourse.volume * 0.5f);
                    // The reload is divided by difficulty*0.7, clamped to 0.2..5. For example,
                    // timeBetweenFires 1 at difficulty 3 gives 1/2.1, about 0.48 seconds.
                    autoFireReload = timeBetweenFires[fireType] / Mathf.Clamp((GameController.difficulty * 0.7f), 0.2f, 5);
                }
                autoFire -= Time.deltaTime;
            }
            // While frozen, the ship neither regenerates nor shoots, and the cooldown pauses.
            // Freeze drains at maxHookResistTime per second, so 2 seconds of freeze with the value
            // 4 lasts half a second.
            if (freezeTime <= 0) {
                if (GetComponent<SpriteRenderer>().color != Color.white) GetComponent<SpriteRenderer>().color = Color.white;
                //Регенерация жизни
                if (0 < live && live < maxLive) {
                    live = Mathf.Clamp(live + Time.deltaTime * liveRegeneration, 0, maxLive);
                    updateLiveSystem();
                }
                if (getAxisFireX() != 0 || getAxisFireY() != 0) ShootLaser();
                if (timeTilNextFire[fireType] > 0) timeTilNextFire[fireType] -= Time.deltaTime;
                // The reload gauge only animates for weapons with a delay of at least one second,
                // and faster ones show it full.
                if (timeBetweenFires[fireType] >= 1) shotRestartImage.fillAmount = 1 - (timeTilNextFire[fireType] / timeBetweenFires[fireType]);
                else if (shotRestartImage.fillAmount != 1) shotRestartImage.fillAmount = 1;
            } else freezeTime -= Time.deltaTime * maxHookResistTime;
        }
    }
    private float getAxisFireX() {
        // A fire-joystick axis beyond the 0.2 dead zone takes precedence over the other axis. The
        // per-axis sign flips are set up so the results feed Rotate directly.
        float x = -CnControls.CnInputManager.GetAxis("HorizontalFJoystick");
        if (x > 0.2f || x < -0.2f) return x;
        return -CnControls.CnInputManager.GetAxis("HorizontalF");
    }
    private float getAxisFireY() {
        float y = -CnControls.CnInputManager.GetAxis("VerticalFJoystick");
        if (y > 0.2f || y < -0.2f) return y;
        return CnControls.CnInputManager.GetAxis("VerticalF");
    }
    private float getAxisMoveX() {
        float x = CnControls.CnInputManager.GetAxis("HorizontalJoystick");
        if (x > 0.2f || x < -0.2f) return x;
        return CnControls.CnInputManager.GetAxis("Horizontal");
    }
    private float getAxisMoveY() {
        float y = -CnControls.CnInputManager.GetAxis("VerticalJoystick");
        if (y > 0.2f || y < -0.2f) return y;
        return CnControls.CnInputManager.GetAxis("Vertical");
    }
    void Movement() {
        if (GameController.gameState == gameStates.game) {
            //Перемещение
            float x = getAxisMoveX();
            float y = getAxisMoveY();
            // Normalizing gives diagonal and analog input the same full speed, and an all-zero
            // input stays at zero magnitude.
            Vector3 direction = (new Vector2(x, y));
            direction.Normalize();
            if (direction.magnitude > 0 && freezeTime <= 0) {
                // A full hook bar gives a speed of 0, and half full halves it.
                float speed = playerSpeed * (1 - (hookResistTime / maxHookResistTime));
                currentSpeed = speed;
                transform.Translate(direction * Time.deltaTime * speed, Space.World);
                lastMovement = direction;
                // The ship faces its direction of travel only while it is not aiming with the fire
                // axes.
                if (getAxisFireX() == 0 && getAxisFireY() == 0) Rotate(-x, y);
            } else {
                // With no input, the ship coasts along its last direction, and speed decays per
                // frame: 2, then 1.8, then 1.62.
                transform.Translate(lastMovement * Time.deltaTime * currentSpeed, Space.World);
                currentSpeed *= 0.9f;
            }
            // The clamp also forces z to 0.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -borderSizeX, borderSizeX),
            Mathf.Clamp(transform.position.y, -borderSizeY, borderSizeY),
            0);
        }
    }
    void Rotate(float x, float y) {
        // Atan2(x, y) measures from +y. Movement passes -x, so moving right gives Atan2(-1, 0) =
        // -90 degrees and turns the ship's up axis to the right.
        float angle = Mathf.Atan2(x, y) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
    }
    void ShootLaser() {
        Rotate(getAxisFireX(), getAxisFireY());
        // The strict less-than means a shot fires only once the countdown has passed below zero.
        if (timeTilNextFire[fireType] < 0) {
            //Стрельба 2 лазерами.
            if (doubleShotTime > 0) {
                // The two barrels sit 0.1 units out at z-115 and z-65 degrees, negated. At
                // rotation 0 that gives offsets of about (0.04, 0.09) and (-0.04, 0.09), slightly
                // ahead and on either side.
                float x = transform.position.x + Mathf.Cos((transform.localEulerAngles.z - 115) * Mathf.Deg2Rad) * -0.1f;
                float y = transform.position.y + Mathf.Sin((transform.localEulerAngles.z - 115) * Mathf.Deg2Rad) * -0.1f;
                Instantiate(laser[fireType], new Vector3(x, y, 0), transform.rotation, GameController.objectParent).GetComponent<LaserScript>().damage = damage[fireType];
                x = transform.position.x + Mathf.Cos((transform.localEulerAngles.z - 65) * Mathf.Deg2Rad) * -0.1f;
                y = transform.position.y + Mathf.Sin((transform.localEulerAngles.z - 65) * Mathf.Deg2Rad) * -0.1f;
                Transform t = Instantiate(laser[fireType], new Vector3(x, y, 0), transform.rotation, GameController.objectParent);
                t.GetComponent<LaserScript>().damage = damage[fireType];
            } else {
                Transform t = Instantiate(laser[fireType], new Vector3(transform.position.x, transform.position.y, 0), transform.rotation, GameController.objectParent);
                t.GetComponent<LaserScript>().damage = damage[fireType];
            }
            GameController.soundSourse.PlayOneShot(shootSound[fireType]);
            // The cooldown restarts from the weapon's full delay after each volley.
            timeTilNextFire[fireType] = timeBetweenFires[fireType];
        }
    }
    public void addFreeze(float time) {
        // For example, time 3 with freezeDef 2 adds 1.5 seconds of freeze.
        freezeTime += time / freezeDef;
        if (freezeTime > 0) GetComponent<SpriteRenderer>().color = Color.blue;
    }
    /// <summary>
    /// The default -1 cycles to the next weapon and wraps to 0, while an explicit ID is clamped
    /// into range.
    /// </summary>
    public void nextWearpon(int setWearponID = -1) {
        if (setWearponID == -1) {
            if (fireType + 1 < laserAccess) fireType++;
            else fireType = 0;
        } else fireType = Mathf.Clamp(setWearponID, 0, laserAccess - 1);
        // Switching weapons forces at least one second before both manual and auto fire, or the
        // weapon's own delay if that is longer.
        if (timeBetweenFires[fireType] < 1f) autoFireReload = timeTilNextFire[fireType] = 1f;
        else autoFireReload = timeTilNextFire[fireType] = timeBetweenFires[fireType];
        shotRestartImage.sprite = wearponIcons[fireType];
    }
    void OnCollisionEnter2D(Collision2D theCollision) {
        if (theCollision.gameObject.tag == "enemy") {
            // Touching a boss is always fatal.
            if (theCollision.gameObject.GetComponent<EnemyScript>().boss) live = 0;
            else {
                // Damage scales from 50% to 100% with the enemy's remaining health:
                // atCollisionDamege 20 at half health gives 20*(0.25+0.5)=15.
                live -= theCollision.gameObject.GetComponent<EnemyScript>().atCollisionDamege * ((theCollision.gameObject.GetComponent<EnemyScript>().health / theCollision.gameObject.GetComponent<EnemyScript>().maxHealth / 2) + 0.5f);
                theCollision.gameObject.GetComponent<EnemyScript>().Kill();
            }
            GameController.soundSourse.PlayOneShot(powerDown);
            splashLive.color = new Color(1, 1, 1, 0.7f);
        }
        else if (theCollision.gameObject.tag == "meteor") {
            // A meteor costs health*2+11, so a meteor with health 5 costs 21.
            live -= theCollision.gameObject.GetComponent<MeteorsScript>().health * 2 + 11;
            theCollision.gameObject.GetComponent<MeteorsScript>().Kill(false);
            GameController.soundSourse.PlayOneShot(powerDown);
            splashLive.color = new Color(1, 1, 1, 0.5f);
        }
        else if (theCollision.gameObject.tag == "bonus") {
            // Only objects whose name contains bonusDoubleShot are handled, and each adds 15
            // seconds that stack with any time still left.
            if (theCollision.gameObject.name.Contains("bonusDoubleShot")) {
                GameController.soundSourse.PlayOneShot(bonusPickUp[0]);
                doubleShotTime += 15;
                Destroy(theCollision.gameObject);
            }
        }
        // This runs after every collision, whatever the tag.
        updateLiveSystem();
    }
    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.tag == "enemyWearpon") {
            var laser = collision.gameObject.GetComponent<LaserScript>();
            // Being frozen makes enemy shots deal five times their damage.
            if (freezeTime > 0) live -= laser.damage * 5;
            else live -= laser.damage;
            Destroy(collision.gameObject);
            GameController.soundSourse.PlayOneShot(powerDown);
            splashLive.color = new Color(1, 1, 1, 0.7f);
            updateLiveSystem();
        }
    }
    public void updateLiveSystem() {
        // Above half life the splash is hidden, and at half or below it is aimed at 0.4 alpha.
        if (live > maxLive * 0.5f) splashLiveVisible = 0;
        if (live <= maxLive * 0.5f && live > 0) splashLiveVisible = 0.4f;
        else if (live <= 0) {
            // The shake strength scales with maxLive/100.
            CameraShake.Shake(1.5f, maxLive / 100);
            splashLive.color = new Color(1, 1, 1, 0);
            GameController.soundSourse.PlayOneShot(userDestroy);
            GameObject explosionObject = Instantiate(explosion, transform.position, transform.rotation, GameController.objectParent).gameObject;
            GameObject.Find("Main Camera").GetComponent<GameController>().playerKill();
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so the text update below still runs.
            Destroy(explosionObject, 2);
        }
        // Negative life shows as 0, and Ceil shows 0.2 as 1.
        counterLive.text = (live >= 0 ? Mathf.Ceil(live) : 0) + " / " + Mathf.Ceil(maxLive);
    }
    public void addHook(GameObject g) {
        // Duplicates are ignored, so each hooking object counts only once toward the drain rate.
        if (!hookParents.Contains(g)) hookParents.Add(g);
    }
    public void subHook(GameObject g) {
        if (hookParents.Contains(g)) hookParents.Remove(g);
    }
}
