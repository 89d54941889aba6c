/*
 * Draws the level-select map for the animal in SelectGameMode.selectedObject, using immediate-mode
 * GUI scaled from a 1024x768 design layout to the real screen. OnGUI hands drawing to one of four
 * per-animal methods. Each shows level 1 always, and shows levels 2 to 5 as open buttons when
 * their PlayerPrefs flag is 1 or as inert lock buttons when it is 0. Tapping an open level stores
 * its number in the static seletedLevel, plays a click through the Sound object and starts
 * Showads. Showads raises the loading overlay, shows an interstitial and loads the objective
 * scene. LevelsActive also writes these same flags to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class LevelMapScript : MonoBehaviour
{
	/// <summary>
	/// Ratio of the real screen to the design size, recomputed on every GUI pass; a 2048x1536
	/// screen gives (2, 2, 1), so a 114-unit button draws 228 pixels wide.
	/// </summary>
	Vector3 scale;
	public GUIStyle loading;
	GUISkin skin;
	public GUIStyle stylebackGround;
	public GUIStyle btnBack;
	public GUIStyle UnlockLevel1;
	public GUIStyle UnlockLevel2;
	public GUIStyle UnlockLevel3;
	public GUIStyle UnlockLevel4;
	public GUIStyle UnlockLevel5;
	public GUIStyle LockLevel;

	/// <summary>
	/// Design-space size: every Rect in this class is in these units, and GUI.matrix maps them to
	/// pixels.
	/// </summary>
	private float originalWidth = 1024;
	private float originalHeight = 768;

	/// <summary>
	/// Level number 1 to 5 picked on this map; it is static, so it is still set after the scene
	/// load, and LevelsActive reads it.
	/// </summary>
	public static int seletedLevel;
	/// <summary>
	/// Found once in Start and reused for every click sound via SendMessage.
	/// </summary>
	private Sound sound;
	bool callOnce;
	/// <summary>
	/// Only Start sets this back to false, so once Showads sets it, the overlay and the disabled
	/// level buttons stay until the scene changes.
	/// </summary>
	private bool isLoading;
	// Use this for initialization
	void Start ()
	{
		isLoading = false;
		// Requests the interstitial that Showads later shows.
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().RequestInterstitial ();
		
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		// A Unity Ads video is shown only if one is ready at this moment; otherwise none is shown
		// on this visit to the map.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
		callOnce = false;
		sound = FindObjectOfType (typeof(Sound)) as Sound;
	}
	
	void OnGUI ()
	{
		// The screen size is read on every pass, so a resize or rotation rescales the whole layout
		// on the next frame.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		// The old matrix is restored at the end, so GUI code that draws after this script isn't
		// scaled by this script's factor.
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		GUI.Box (new Rect (0, 0, originalWidth, originalHeight), string.Empty, stylebackGround);
     
		// 0 to 3 pick rabbit, zebra, fox and bear. Any other value draws no level buttons, only
		// the back button. While the loading overlay shows, the level buttons take no taps.
		GUI.enabled = !isLoading;
		if (SelectGameMode.selectedObject == 0) {
			Debug.Log ("Rabbit");
			LevelRABBIT ();
		} else if (SelectGameMode.selectedObject == 1) {
			Debug.Log ("Zebra");
			LevelZEBRA ();
		} else if (SelectGameMode.selectedObject == 2) {
			Debug.Log ("Fox");
			LevelFOX ();
		} else if (SelectGameMode.selectedObject == 3) {
			Debug.Log ("Bear");
			LevelBEAR ();
		} 
		// Enabled again before the back button is drawn, so Back still responds while the loading
		// overlay is up.
		GUI.enabled = true;
		
		// At the 768 design height this rect starts at y = 384 + 240 = 624, near the bottom-left
		// corner.
		if (GUI.Button (new Rect (40, originalHeight / 2 + 240, 130, 110), string.Empty, btnBack)) {
			sound.SendMessage ("Play_FxSound");
			SceneManager.LoadScene("SelectObjective");
		}
		
		// Drawn last so it covers the background and every button.
		if (isLoading) {
			GUI.Box (new Rect (0, 0, originalWidth, originalHeight), string.Empty, loading);
		}
		GUI.matrix = svMat;
	}
	
	void LevelRABBIT ()
	{
		// Level 1 has no unlock check and is always open.
		if (GUI.Button (new Rect (100, 110, 114, 114), string.Empty, UnlockLevel1)) {
			seletedLevel = 1;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		
		// && short-circuits, so the button is drawn and clickable only when the flag is 1; GetInt
		// returns 0 for a key never saved, so a fresh install shows this level locked.
		if (PlayerPrefs.GetInt ("Level1_2") == 1 && GUI.Button (new Rect (20, originalHeight / 2 - 30, 114, 114), string.Empty, UnlockLevel2)) {
			seletedLevel = 2;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}

		if (PlayerPrefs.GetInt ("Level1_3") == 1 && GUI.Button (new Rect (300, originalHeight / 2 - 110, 114, 114), string.Empty, UnlockLevel3)) {
			seletedLevel = 3;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}

		if (PlayerPrefs.GetInt ("Level1_4") == 1 && GUI.Button (new Rect (600, originalHeight / 2 - 50, 114, 114), string.Empty, UnlockLevel4)) {
			seletedLevel = 4;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}

		if (PlayerPrefs.GetInt ("Level1_5") == 1 && GUI.Button (new Rect (870, originalHeight / 2 - 90, 114, 114), string.Empty, UnlockLevel5)) {
			seletedLevel = 5;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}

		// Lock buttons reuse the open buttons' positions at 79 wide and do nothing when tapped; a
		// flag other than 0 or 1 leaves the slot empty.
		if (PlayerPrefs.GetInt ("Level1_2") == 0 && GUI.Button (new Rect (20, originalHeight / 2 - 30, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level1_3") == 0 && GUI.Button (new Rect (300, originalHeight / 2 - 110, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level1_4") == 0 && GUI.Button (new Rect (600, originalHeight / 2 - 50, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level1_5") == 0 && GUI.Button (new Rect (870, originalHeight / 2 - 90, 79, 114), string.Empty, LockLevel)) {
		}
	}
	
	/// <summary>
	/// Same layout and behaviour as LevelRABBIT, reading the Level2_* flags.
	/// </summary>
	void LevelZEBRA ()
	{
		if (GUI.Button (new Rect (100, 110, 114, 114), string.Empty, UnlockLevel1)) {
			seletedLevel = 1;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level2_2") == 1 && GUI.Button (new Rect (20, originalHeight / 2 - 30, 114, 114), string.Empty, UnlockLevel2)) {
			seletedLevel = 2;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level2_3") == 1 && GUI.Button (new Rect (300, originalHeight / 2 - 110, 114, 114), string.Empty, UnlockLevel3)) {
			seletedLevel = 3;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level2_4") == 1 && GUI.Button (new Rect (600, originalHeight / 2 - 50, 114, 114), string.Empty, UnlockLevel4)) {
			seletedLevel = 4;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level2_5") == 1 && GUI.Button (new Rect (870, originalHeight / 2 - 90, 114, 114), string.Empty, UnlockLevel5)) {
			seletedLevel = 5;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		} 
		
				
		if (PlayerPrefs.GetInt ("Level2_2") == 0 && GUI.Button (new Rect (20, originalHeight / 2 - 30, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level2_3") == 0 && GUI.Button (new Rect (300, originalHeight / 2 - 110, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level2_4") == 0 && GUI.Button (new Rect (600, originalHeight / 2 - 50, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level2_5") == 0 && GUI.Button (new Rect (870, originalHeight / 2 - 90, 79, 114), string.Empty, LockLevel)) {
		} 
		
		
	}
	/// <summary>
	/// Same layout and behaviour as LevelRABBIT, reading the Level3_* flags.
	/// </summary>
	void LevelFOX ()
	{
		if (GUI.Button (new Rect (100, 110, 114, 114), string.Empty, UnlockLevel1)) {
			seletedLevel = 1;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level3_2") == 1 && GUI.Button (new Rect (20, originalHeight / 2 - 30, 114, 114), string.Empty, UnlockLevel2)) {
			seletedLevel = 2;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level3_3") == 1 && GUI.Button (new Rect (300, originalHeight / 2 - 110, 114, 114), string.Empty, UnlockLevel3)) {
			seletedLevel = 3;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level3_4") == 1 && GUI.Button (new Rect (600, originalHeight / 2 - 50, 114, 114), string.Empty, UnlockLevel4)) {
			seletedLevel = 4;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level3_5") == 1 && GUI.Button (new Rect (870, originalHeight / 2 - 90, 114, 114), string.Empty, UnlockLevel5)) {
			seletedLevel = 5;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		} 
		if (PlayerPrefs.GetInt ("Level3_2") == 0 && GUI.Button (new Rect (20, originalHeight / 2 - 30, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level3_3") == 0 && GUI.Button (new Rect (300, originalHeight / 2 - 110, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level3_4") == 0 && GUI.Button (new Rect (600, originalHeight / 2 - 50, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level3_5") == 0 && GUI.Button (new Rect (870, originalHeight / 2 - 90, 79, 114), string.Empty, LockLevel)) {
		}
	}
	
	/// <summary>
	/// Same layout and behaviour as LevelRABBIT, reading the Level4_* flags.
	/// </summary>
	void LevelBEAR ()
	{
		if (GUI.Button (new Rect (100, 110, 114, 114), string.Empty, UnlockLevel1)) {
			seletedLevel = 1;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level4_2") == 1 && GUI.Button (new Rect (20, originalHeight / 2 - 30, 114, 114), string.Empty, UnlockLevel2)) {
			seletedLevel = 2;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level4_3") == 1 && GUI.Button (new Rect (300, originalHeight / 2 - 110, 114, 114), string.Empty, UnlockLevel3)) {
			seletedLevel = 3;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level4_4") == 1 && GUI.Button (new Rect (600, originalHeight / 2 - 50, 114, 114), string.Empty, UnlockLevel4)) {
			seletedLevel = 4;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		}
		if (PlayerPrefs.GetInt ("Level4_5") == 1 && GUI.Button (new Rect (870, originalHeight / 2 - 90, 114, 114), string.Empty, UnlockLevel5)) {
			seletedLevel = 5;
			sound.SendMessage ("Play_FxSound");
			StartCoroutine (Showads ());
		} 
		if (PlayerPrefs.GetInt ("Level4_2") == 0 && GUI.Button (new Rect (20, originalHeight / 2 - 30, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level4_3") == 0 && GUI.Button (new Rect (300, originalHeight / 2 - 110, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level4_4") == 0 && GUI.Button (new Rect (600, originalHeight / 2 - 50, 79, 114), string.Empty, LockLevel)) {
		}
		if (PlayerPrefs.GetInt ("Level4_5") == 0 && GUI.Button (new Rect (870, originalHeight / 2 - 90, 79, 114), string.Empty, LockLevel)) {
		}
	}
	
	/// <summary>
	/// StartCoroutine runs this up to the first yield at once, so isLoading is already true on the
	/// next GUI pass and a second level tap can't start another run. It waits 3 seconds with the
	/// overlay up, shows the interstitial requested in Start, waits 1 more second, then loads
	/// ObjectiveScene. Both waits use scaled game time.
	/// </summary>
	public IEnumerator Showads ()
	{
		isLoading = true;
		yield return new WaitForSeconds (3);
		GameObject.Find ("Admob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		yield return new WaitForSeconds (1);
		SceneManager.LoadScene ("ObjectiveScene");
	}

	/// <summary>
	/// Sets all sixteen unlock flags (levels 2 to 5 for each of the four animals) to 0, after which
	/// every slot except level 1 draws as locked.
	/// </summary>
	private void ResetPrefernces ()
	{
		PlayerPrefs.SetInt ("Level1_2", 0);
		PlayerPrefs.SetInt ("Level1_3", 0);
		PlayerPrefs.SetInt ("Level1_4", 0);
		PlayerPrefs.SetInt ("Level1_5", 0);
				
		PlayerPrefs.SetInt ("Level2_2", 0);
		PlayerPrefs.SetInt ("Level2_3", 0);
		PlayerPrefs.SetInt ("Level2_4", 0);
		PlayerPrefs.SetInt ("Level2_5", 0);
		
		
		PlayerPrefs.SetInt ("Level3_2", 0);
		PlayerPrefs.SetInt ("Level3_3", 0);
		PlayerPrefs.SetInt ("Level3_4", 0);
		PlayerPrefs.SetInt ("Level3_5", 0);
				
		PlayerPrefs.SetInt ("Level4_2", 0);
		PlayerPrefs.SetInt ("Level4_3", 0);
		PlayerPrefs.SetInt ("Level4_4", 0);
		PlayerPrefs.SetInt ("Level4_5", 0);
	}
}
