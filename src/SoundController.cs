/*
 * Applies and toggles the saved mute settings for music and sound effects. "Music" and "SFX" are
 * stored in PlayerPrefs, where 1 means on and 1 is the default. Start mutes whichever is off and
 * then starts the first music track. Each button flips its saved value, mutes or unmutes its whole
 * list of sources, and shows or hides its sound-wave icon if one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {

	bool isMenu;
	public AudioSource[] sfxList;
	public AudioSource[] musicList;

	int musicState;
	int sfxState;

	public Image sfxSoundWaves;
	public Image musicSoundWaves;




	// Use this for initialization
	void Start () {
		SetMusic();
		SetSFX();
		StartMusic();
		
	}
	
	public void MusicButton () {
		musicState = PlayerPrefs.GetInt("Music", 1);
		if(musicState == 1){
			if(musicSoundWaves != null){
				musicSoundWaves.enabled = false;	
			}
			
			PlayerPrefs.SetInt("Music", 0);
			foreach(AudioSource music in musicList){
				music.mute = true;
			}
		}else{
			if(musicSoundWaves != null){
				musicSoundWaves.enabled = true;	
			}
			PlayerPrefs.SetInt("Music", 1);
			foreach(AudioSource music in musicList){
				music.mute = false;
			}
			// Unmuting does not resume a track that never played, so music is started here, except
			// in the "Game" scene.
			StartMusic();
		}
		
	}


	public void SFXButton () {
		sfxState = PlayerPrefs.GetInt("SFX", 1);
		if(sfxState == 1){
			
			if (sfxSoundWaves != null){
				sfxSoundWaves.enabled = false;
			}
			PlayerPrefs.SetInt("SFX", 0);
			foreach(AudioSource sfx in sfxList){
				sfx.mute = true;
			}
		}else{
			if (sfxSoundWaves != null){
				sfxSoundWaves.enabled = true;
			}
			PlayerPrefs.SetInt("SFX", 1);

			foreach(AudioSource sfx in sfxList){
				sfx.mute = false;
			}
		}
		
	}

	public void SetMusic () {
		musicState = PlayerPrefs.GetInt("Music", 1);
		if(musicState == 1){
			
		}else{
			foreach(AudioSource music in musicList){
				music.mute = true;
			}
			if(musicSoundWaves != null){
				musicSoundWaves.enabled = false;	
			}
			
			
		}
		
	}

	public void SetSFX(){
		sfxState = PlayerPrefs.GetInt("SFX", 1);
		if(sfxState == 1){
			
		}else{
			foreach(AudioSource sfx in sfxList){
				sfx.mute = true;
			}
			if (sfxSoundWaves != null){
				sfxSoundWaves.enabled = false;
			}
		}
	}

	public void StartMusic(){
		// The first track is not started in the "Game" scene, when music is off, or when the list
		// is empty.
		if(PlayerPrefs.GetInt("Music", 1) == 1 && Application.loadedLevelName != "Game"&& musicList.Length > 0){
			musicList[0].Play();
		}
		
	}
}
