/*
 * Runs a pulsing ice cube that freezes whatever touches it. In the game state, Update burns its
 * five-second lifetime only while it is outside the player border. The trigger freezes players,
 * non-resistant enemies and meteors for durations scaled by difficulty, then plays a sound and
 * destroys the cube.
 */
using UnityEngine;

public class iceCubeScript : MonoBehaviour
{
    private float size;
    private float lifeTime = 5;
    public AudioClip playerPickUpSound;

    void Start()
    {
        size = this.transform.localScale.x;
    }

    void Update()
    {
        if (GameController.gameState == gameStates.game)
        {
            if (lifeTime > 0)
            {
                if (this.transform.localPosition.x < -PlayerScript.borderSizeX | this.transform.localPosition.x > PlayerScript.borderSizeX | this.transform.localPosition.y < -PlayerScript.borderSizeY | this.transform.localPosition.y > PlayerScript.borderSizeY)
                {
                    lifeTime -= Time.deltaTime;
                }
            }
            else
            {
                Destroy(this.gameObject);
            }
            // (sin+3)/3 spans 2/3 to 4/3, so a size of 0.6 pulses between 0.4 and 0.8.
            float newSize = (size * ((Mathf.Sin((Time.time * 3))+3)/3));
            this.transform.localScale = new Vector2(newSize, newSize);
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.gameObject.tag)
        {
            case "Player":
                collision.gameObject.GetComponent<PlayerScript>().addFreeze(3f + GameController.difficulty / 2);
                GameController.soundSourse.PlayOneShot(playerPickUpSound);
                Destroy(this.gameObject);
                break;
            case "enemy":
                EnemyScript es = collision.gameObject.GetComponent<EnemyScript>();
                // A freeze-resistant enemy leaves the cube in place to hit something else.
                if (!es.freezeResist)
                {
                    es.addFreeze(3f + GameController.difficulty);
                    GameController.soundSourse.PlayOneShot(playerPickUpSound);
                    Destroy(this.gameObject);
                }
                break;
            case "meteor":
                // At difficulty 2, freezes last 4 s for the player, 5 s for an enemy and 7 s for a
                // meteor.
                collision.gameObject.GetComponent<MeteorsScript>().addFreeze(3f + GameController.difficulty*2);
                GameController.soundSourse.PlayOneShot(playerPickUpSound);
                Destroy(this.gameObject); 
                break;
        }
       
    }
}
