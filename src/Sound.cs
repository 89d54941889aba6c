using UnityEngine;

/// <summary>
/// Button effects and background music of the menus, found with FindObjectOfType and driven by
/// SendMessage. Kept from one menu scene to the next; a second Sound that a scene brings removes
/// itself.
/// </summary>
public class Sound : MonoBehaviour {
	public AudioClip fxSound;

	void Awake () {
		if(FindObjectOfType(typeof(Sound)) != this){
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	// Plays only while "FX" is 0, the value that MainMenu's FX button sets for on.
	void Play_FxSound () {
		if(PlayerPrefs.GetInt("FX") == 0){
			audio.PlayOneShot(fxSound);
		}
	}

	void Set_BackGround () {
		if(!audio.isPlaying){
			audio.Play();
		}
	}

	void Stop_Background () {
		audio.Stop();
	}
}
