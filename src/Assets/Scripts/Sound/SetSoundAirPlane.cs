/*
 * At start, this multiplies the volume of each audio source here or in children by the saved Sound
 * level.
 */
using UnityEngine;

public class SetSoundAirPlane : MonoBehaviour {

	public AudioSource[] Sounds;

	// Use this for initialization
	void Start () {
		Sounds = this.GetComponentsInChildren<AudioSource>();
		
		for (int i = 0; i < Sounds.Length; i++)
		{
			Sounds[i].volume = Sounds[i].volume*PlayerPrefs.GetFloat("Sound");
		}
	}
}
