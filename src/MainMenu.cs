/*
 * Builds the title screen with a beta marker, the version text and a random scatter of meteors,
 * then loads scene 1 a tenth of a second later.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {
	public GameObject meteor;
	public Sprite[] meteorSprites;
	public int minMeteorCount, maxMeteorCount;
	public Vector2 position;
	public Vector2 minMaxMeteorSize;
	public GameObject betaMarker;
	public UnityEngine.UI.Text version;

	// Use this for initialization
	void Start () {
		if(GameController.BETAVERSION){
			betaMarker.SetActive(true);
		}
		version.text = Application.version;
		// The int Range excludes maxMeteorCount, so the count runs from minMeteorCount to
		// maxMeteorCount - 1.
		for(int count = Random.Range(minMeteorCount, maxMeteorCount), i = 0; i < count; i++){
			GameObject curMeteor = Instantiate(meteor, new Vector2(Random.Range(-position.x, position.x), Random.Range(-position.y, position.y)), Quaternion.Euler(new Vector3(0, 0, Random.Range(0, 360))));
			// Removing the meteor logic and its sound leaves a static decorative sprite.
			Destroy(curMeteor.GetComponent<MeteorsScript>());
			Destroy(curMeteor.GetComponent<AudioSource>());
			float curSize = Random.Range(minMaxMeteorSize.x, minMaxMeteorSize.y);
			curMeteor.transform.localScale = new Vector3(curSize, curSize, 1);
			curMeteor.GetComponent<SpriteRenderer>().sprite = meteorSprites[Random.Range(0, meteorSprites.Length)];
		}
		StartCoroutine(loadingGame());
	}
	
	public IEnumerator loadingGame(){
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel(1);
	}
}
