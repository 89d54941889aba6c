/*
 * Lets the player step through missions with next and previous buttons, showing the matching
 * preview object, then start the map level or go back to the main menu. The selected index lives
 * in the static SelectGameMode.selectedObject. Start resets it to 0, OnGUI changes it on button
 * presses, and Update reads it each frame to toggle the objects. All GUI is laid out in a fixed
 * 1024 by 768 space and scaled to the real screen.
 */
using UnityEngine;

public class NextObjective : MonoBehaviour {

    private Vector3 scale;
    private GUISkin skin;

    public GUIStyle stylebackGround;
    public GUIStyle btnNext;
    public GUIStyle btnPrevious;
    public GUIStyle btnPlay;
    public GUIStyle btnBack;
    public GameObject[] objects;
    private Sound sound;
   
   	/// <summary>
   	/// Reference resolution: OnGUI divides the screen size by these, so a 1920 by 1080 screen gives
   	/// a scale of 1.875 by 1.40625.
   	/// </summary>
   	private float originalWidth = 1024f;
    private float originalHeight = 768f;

    void Start() {

        sound = GameObject.FindObjectOfType(typeof(Sound)) as Sound;
        SelectGameMode.selectedObject = 0;

    }

    void OnGUI() {

        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1f;

        // The previous matrix is kept so the scaling applies only to this script's GUI and is put
        // back at the end of OnGUI.
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        GUI.Box(new Rect(originalWidth - 500, 50, 500, 190), string.Empty, stylebackGround);

        // Next is drawn only below the last mission, so with totalMission 5 the index stops at 4.
        if (SelectGameMode.selectedObject < MainMenu.totalMission - 1) {
            if (GUI.Button(new Rect(originalWidth / 2 + 330, 240, 127, 222), string.Empty, btnNext)) {
                if (SelectGameMode.selectedObject >= 0 && SelectGameMode.selectedObject < MainMenu.totalMission) {
                    SelectGameMode.selectedObject++;
                    sound.SendMessage("Play_FxSound");
                }//if
                Debug.Log("Select :" + SelectGameMode.selectedObject);
            }
        }

        // Previous is drawn only above 0, so the index never goes negative.
        if (SelectGameMode.selectedObject > 0) {
            if (GUI.Button(new Rect(80, 240, 127, 222), string.Empty, btnPrevious)) {
                if (SelectGameMode.selectedObject > 0) {
                   
                    SelectGameMode.selectedObject--;
                    sound.SendMessage("Play_FxSound");
                }//if
            }
        }//if

        if (GUI.Button(new Rect(originalWidth - 300, originalHeight / 2 + 200, 270, 185), string.Empty, btnPlay)) {
            sound.SendMessage("Play_FxSound");
            Application.LoadLevel("LevelOnMap"); 

        }

        if (GUI.Button(new Rect(40, originalHeight / 2 + 240, 130, 110), string.Empty, btnBack)) {
            sound.SendMessage("Play_FxSound");
            Application.LoadLevel("Main Menu");
        }


       GUI.matrix = svMat;

    }

    void Update() {

        // For index 0 to 3, exactly one of the first four objects is active, so objects needs at
        // least four elements; for any other index the active states are left as they were.
        if (SelectGameMode.selectedObject == 0) {

            objects[0].gameObject.SetActive(true);
            objects[1].gameObject.SetActive(false);
            objects[2].gameObject.SetActive(false);
            objects[3].gameObject.SetActive(false);


        } else if (SelectGameMode.selectedObject == 1) {

            objects[0].gameObject.SetActive(false);
            objects[1].gameObject.SetActive(true);
            objects[2].gameObject.SetActive(false);
            objects[3].gameObject.SetActive(false);

        } else if (SelectGameMode.selectedObject == 2) {

            objects[0].gameObject.SetActive(false);
            objects[1].gameObject.SetActive(false);
            objects[2].gameObject.SetActive(true);
            objects[3].gameObject.SetActive(false);

        } else if (SelectGameMode.selectedObject == 3) {

            objects[0].gameObject.SetActive(false);
            objects[1].gameObject.SetActive(false);
            objects[2].gameObject.SetActive(false);
            objects[3].gameObject.SetActive(true);

        }//if
    
    }// update

}//main
