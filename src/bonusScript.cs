/*
 * Drives a pickup that pulses while in play, plus a shield variant that expands and then vanishes.
 * Start caches the base scale, treats objects whose name contains "iShield" as shields, and sets a
 * border 10% wider than the player's. Update acts only while gameState is game. Ordinary pickups
 * lose lifetime only while outside that border; shields grow, wait, shrink and are destroyed. A
 * player collision plays a sound, spawns drops for star or shield pickups, then reports to
 * GameController.GetBonus.
 */
using UnityEngine;

public class bonusScript : MonoBehaviour
{
    private float size;
    public AudioClip playerPickUpSound;
    public GameObject drop;
    public byte bonusType;
    private bool shield;
    private float timer;
    private Vector2 border;
    private float lifeTime = 5;
    void Start()
    {
        size = this.transform.localScale.x;
        shield = this.name.Contains("iShield");
        if (shield)
        {
            // A shield lasts difficulty seconds before it starts to shrink.
            lifeTime = GameController.difficulty;
        }
        border = new Vector2(PlayerScript.borderSizeX * 1.1f, PlayerScript.borderSizeY * 1.1f);
    }

    void Update()
    {
        if (GameController.gameState == gameStates.game)
        {
            if (!shield)
            {
                if (lifeTime > 0)
                {
                    if (this.transform.localPosition.x < -border.x | this.transform.localPosition.x > border.x | this.transform.localPosition.y < -border.y | this.transform.localPosition.y > border.y)
                    {
                        lifeTime -= Time.deltaTime;
                    }
                }
                else
                {
                    Destroy(this.gameObject);
                }
                // (sin+1)/4 runs from 0 to 0.5, so the scale pulses between size and size + 0.5.
                float newSize = size + (Mathf.Sin(Time.time * 3) + 1) / 4;
                this.transform.localScale = new Vector2(newSize, newSize);
            }
            else//Если это щит
            {
                timer += Time.deltaTime;
                if (timer < lifeTime)
                {
                    float prevSize = this.transform.localScale.x;
                    if (0.65f > prevSize)
                    {
                        // Grows at 2 units per second until it passes 0.65; the last step can
                        // overshoot slightly.
                        this.transform.localScale = new Vector3(prevSize + Time.deltaTime * 2, prevSize + Time.deltaTime * 2, 1);
                    }
                }
                else
                {
                    float prevSize = this.transform.localScale.x;
                    if (prevSize > 0f)
                    {
                        if (prevSize - Time.deltaTime * 2 <= 0f)
                        {
                            // Clamps to zero instead of going negative, which would mirror the
                            // sprite.
                            this.transform.localScale = Vector3.zero;
                        }
                        else
                        {
                            this.transform.localScale = new Vector3(prevSize - Time.deltaTime * 2, prevSize - Time.deltaTime * 2, 1);
                        }
                    }
                    // The extra 0.5 s lets the shrink from about 0.65 finish (0.65 / 2 ≈ 0.33 s)
                    // before removal.
                    if (timer >= lifeTime + 0.5f)
                    {
                        Destroy(this.gameObject);
                    }
                }
            }
        }
    }
    void OnCollisionEnter2D(Collision2D theCollision)
    {
        if (theCollision.gameObject.tag == "Player" & !shield)
        {
            GameController.soundSourse.PlayOneShot(playerPickUpSound);
            if (this.gameObject.name.Contains("bonusStar"))//Мне стало лень переделывать систему бонуосов
            {
                // Integer Random.Range excludes its upper bound, so the base is 2 or 3. At
                // difficulty 4, amount is 4 or 5, and 4 drops face 0, 90, 180 and 270 degrees.
                int amount = UnityEngine.Random.Range(2, 4) + Mathf.RoundToInt(GameController.difficulty / 2);
                for (int i = 0; i < amount; i++)
                {
                    Instantiate(drop, new Vector3(this.transform.position.x, this.transform.position.y, 0), Quaternion.Euler(new Vector3(0, 0, (360f / amount) * i)), GameController.objectParent);
                }
                Destroy(this.gameObject);
            }
            if (this.gameObject.name.Contains("bonusShield"))//И вообще, теперь это не система, я просто пихаю бонусы куда сдесь нужно.
            {
                Instantiate(drop, new Vector3(this.transform.position.x, this.transform.position.y, 0), this.transform.rotation, GameController.objectParent);
                Destroy(this.gameObject);
            }
            // Runs for every player pickup, including star and shield ones. Destroy is deferred to
            // the end of the frame, so this component is still valid here.
            GameObject.Find("Main Camera").GetComponent<GameController>().GetBonus(this);
        }
    }
}
