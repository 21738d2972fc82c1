/*
 * Each frame this applies the saved Sound and Music volumes to the two optional sources, first
 * writing 0.5 defaults while the FirstStart flag is still unset.
 */
using UnityEngine;

public class SetSound : MonoBehaviour {

public AudioSource Sound;
public AudioSource Music;

public AudioSource[] SoundPlanes;

	// Update is called once per frame
	void Update () {
		
		if (PlayerPrefs.GetInt("FirstStart") == 0) {
			PlayerPrefs.SetFloat("Sound", 0.5f);
			PlayerPrefs.SetFloat("Music", 0.5f);
			PlayerPrefs.SetInt("FirstStart", 1);
		}
		if(Sound != null){
			Sound.volume = PlayerPrefs.GetFloat("Sound");
		}
		if(Music != null){
			Music.volume = PlayerPrefs.GetFloat("Music");
		}
	}
}
