/*
 * Gives the camera a random background, an endless random music playlist and master, music and
 * sound volume sliders saved in PlayerPrefs. Escape or Cancel is routed to the GameController
 * method that matches the current game state. Music volume also depends on whether gameplay is
 * running.
 */
using UnityEngine;

public class MainCameraScript : MonoBehaviour{
	public AudioClip[] musics;
	public MeshRenderer bg;
	public Material[] materials;
	float musicTime;
	public UnityEngine.UI.Slider volumeAllSlider, volumeMusicSlider, volumeSoundSlider;
	public AudioSource soundSource;
	public GameController gameController;
	/// <summary>
	/// Stays false during Start, so the saved volumes are applied without being written back; after
	/// that every setter call stores the slider values.
	/// </summary>
	bool saveVolume;


	void Start () {
		newBackgroundSkin();
		volumeAllSlider.value = PlayerPrefs.GetFloat("volumeAll", 1.0f);
		volumeMusicSlider.value = PlayerPrefs.GetFloat("volumeMusic", 1.0f);
		volumeSoundSlider.value = PlayerPrefs.GetFloat("volumeSound", 1.0f);
		setMusicVolume();
		setSoundVolume();
		saveVolume = true;
	}
	
	//Сменить бекграунд
	public void newBackgroundSkin () {
		bg.material = materials[Random.Range(0, materials.Length)];
	}

	//Каждый фрейм
	void Update () {
		// In the menu the key quits; in the other listed states it calls the toggle for that
		// state's own panel.
		if(Input.GetKeyDown (KeyCode.Escape) || Input.GetButtonDown("Cancel")){
			switch(GameController.gameState){
			case gameStates.game:
				gameController.openOrClosePause();
				break;
			case gameStates.menu:
				gameController.quit();
				break;
			case gameStates.shop:
				gameController.openOrCloseShop();
				break;
			case gameStates.GPGMenu:
				gameController.openOrCloseGPGMenu();
				break;
			case gameStates.messageOnGPGMenu:
				gameController.openOrCloseMessage();
				break;
			case gameStates.messageOnMenu:
				gameController.openOrCloseMessage();
				break;
			case gameStates.messageOnShop:
				gameController.openOrCloseMessage();
				break;
			case gameStates.pause:
				gameController.openOrClosePause();
				break;
			case gameStates.settings:
				gameController.openOrCloseSettings();
				break;
			}
			
		}
		// The countdown uses unscaled time, so the playlist ignores timeScale; it starts at zero,
		// so the first frame already starts a track.
		if(musicTime > 0){
			musicTime -= Time.unscaledDeltaTime;
		}
		if(musicTime <= 0){
			int curMusic = Random.Range(0, musics.Length);
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().clip = musics[curMusic];
			GetComponent<AudioSource>().Play();
			// The two extra seconds leave a gap after each track before the next random pick,
			// which may be the same clip again.
			musicTime = musics[curMusic].length + 2;
		}
	}

	public void setSoundVolume(){
		soundSource.volume = volumeSoundSlider.value * volumeAllSlider.value;
		if(saveVolume){
			PlayerPrefs.SetFloat("volumeAll", volumeAllSlider.value);
			PlayerPrefs.SetFloat("volumeSound", volumeSoundSlider.value);
		}
	}

	public void setMusicVolume(){
		// Example: music 0.8 and master 0.5 give 0.4 during gameplay and 0.3 in any other state.
		GetComponent<AudioSource>().volume = volumeMusicSlider.value * volumeAllSlider.value
			* (GameController.gameState == gameStates.game ? 1 : 0.75f);
		if(saveVolume){
			PlayerPrefs.SetFloat("volumeMusic", volumeMusicSlider.value);
		}
	}
}
