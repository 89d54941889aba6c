/*
 * Main menu drawn with immediate-mode GUI scaled from a 1024x768 design layout. Start requests a
 * banner and an interstitial from the ad component, shows a Unity Ads video if one is ready, sets
 * the static totalMission to 4 and finds the Sound object used for clicks. OnGUI draws the logo
 * and the saved best score, plus buttons for play, two external links, and music and effects
 * toggles kept in PlayerPrefs. Update quits the app when Escape is pressed, which is also the
 * Android back key.
 */
#pragma warning disable 618, 649
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Ratio of the real screen to the 1024x768 design size, recomputed on every GUI pass.
    /// </summary>
    private Vector3 scale;

    GUISkin skin;

    private Sound sound;
    public GUIStyle def;
    private float originalWidth = 1024;
    private float originalHeight = 768;
    public GUIStyle logo;
    public GUIStyle bestScore;
    public GUIStyle btnstylePlay;
    public GUIStyle btnstyleMore;
    public GUIStyle btnstyleRate;
    public GUIStyle soundOnStyle;
    public GUIStyle soundOffStyle;
    public GUIStyle musicOnStyle;
    public GUIStyle musicOffStyle;
    public static bool IsEndLessMode;
    /// <summary>
    /// Set to 4 in Start, the same as the number of animal indices 0 to 3 that the level scripts
    /// dispatch on.
    /// </summary>
    public static int totalMission;

    void Start()
    {
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestBanner();
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        totalMission = 4;
        sound = FindObjectOfType(typeof(Sound)) as Sound;
    }   

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }

    void OnGUI()
    {
        // Applied on every GUI pass, so any time scale set in another scene is back at 1 while the
        // menu shows.
        Time.timeScale = 1f;
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.Box(new Rect(10, 20, 583, 383), string.Empty, logo);
        GUI.Box(new Rect(originalWidth - 275, 60, 275, 108), string.Empty, bestScore);
        // Best score from "score", where SpawnStags saves it; it reads 0 if it was never saved.
        GUI.Label(new Rect(originalWidth - 58, 98, 64, 64), PlayerPrefs.GetInt("score") + string.Empty, def);

        if (GUI.Button(new Rect(originalWidth/2+150, originalHeight / 2 -35, 310, 185), string.Empty, btnstylePlay))
        {
            sound.SendMessage("Play_FxSound");
            SceneManager.LoadScene("SelectObjective");
        }

        if (GUI.Button(new Rect(580, originalHeight / 2 + 200, 216, 154), string.Empty, btnstyleMore))
        {
            sound.SendMessage("Play_FxSound");
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Dradedor+Games");
        }

        if (GUI.Button(new Rect(780, originalHeight / 2 + 200, 216, 154), string.Empty, btnstyleRate))
        {
            sound.SendMessage("Play_FxSound");
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.cyvetra.hunting.jungle.animals");
        }

        // Each toggle draws two buttons in the same rect, and only the one whose condition holds
        // appears, so a tap flips the value from 1 to 0 or from 0 to 1. A key never saved reads 0,
        // which shows musicOnStyle. Setting Music to 0 sends Set_BackGround, and setting it to 1
        // sends Stop_Background.
        if (PlayerPrefs.GetInt("Music") == 1 && GUI.Button(new Rect(180, originalHeight / 2 + 200, 216, 154), string.Empty, musicOffStyle))
        {
            PlayerPrefs.SetInt("Music", 0);
            sound.SendMessage("Set_BackGround");
            sound.SendMessage("Play_FxSound");
        }
        if (PlayerPrefs.GetInt("Music") == 0 && GUI.Button(new Rect(180, originalHeight / 2 + 200, 216, 154), string.Empty, musicOnStyle))
        {
            PlayerPrefs.SetInt("Music", 1);
            sound.SendMessage("Stop_Background");
            sound.SendMessage("Play_FxSound");
        }

        // Turning effects to 0 plays the click; turning them back to 1 plays none.
        if (PlayerPrefs.GetInt("FX") == 1 && GUI.Button(new Rect(380, originalHeight / 2 + 200, 216, 154), string.Empty, soundOffStyle))
        {
            PlayerPrefs.SetInt("FX", 0);
            sound.SendMessage("Play_FxSound");
        }
        if (PlayerPrefs.GetInt("FX") == 0 && GUI.Button(new Rect(380, originalHeight / 2 + 200, 216, 154), string.Empty, soundOnStyle))
        {
            PlayerPrefs.SetInt("FX", 1);
        }
        // Restores the matrix saved at the start of OnGUI, so later GUI drawing isn't scaled by
        // this menu's factor.
        GUI.matrix = svMat;
    }
    

}
