/*
 * Loops bgmusicaud at half volume while PlayerPrefs Music is 0, restarting it whenever it stops;
 * any other value stops it.
 */
using UnityEngine;

public class bgmusic : MonoBehaviour {
	public AudioClip bgmusicaud;
	public float clipLength;

	void Update () {
			if(PlayerPrefs.GetInt("Music")==0){ 
 				if (!audio.isPlaying) {
					audio.clip = bgmusicaud;
					audio.volume = 0.5f;
                    audio.Play();
	        	}
            }else{ 
                	audio.Stop ();
            }
	}
}
