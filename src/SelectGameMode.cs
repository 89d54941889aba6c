/*
 * Draws a game-mode panel on the right of a 1024 by 768 layout scaled to the screen; each button
 * sets MainMenu.IsEndLessMode when relevant and loads its scene.
 */
using UnityEngine;

public class SelectGameMode : MonoBehaviour {
	Vector3 scale;
	private float originalWidth = 1024.0f; 
	private float originalHeight = 768.0f;
	private GUISkin skin;
	
	public GUIStyle stylebackGround;
	public GUIStyle btnEndLessMode;
	public GUIStyle btnObjectiveMode;
	public GUIStyle btnBack;
	
	public GUIStyle btnstyle;
	public Texture volumeOn;
	public Texture volumeOff;
	private Texture volume;
	public static bool vol=true;
	public static int selectedObject;
	
	void OnGUI () {		
		//ResizeGUI
		scale.x = Screen.width / originalWidth; // calculate hor scale
      	scale.y = Screen.height / originalHeight; // calculate vert scale
      	scale.z = 1;
      	// The saved matrix is put back at the end so GUI drawn afterwards is not scaled again.
      	Matrix4x4 svMat = GUI.matrix; // save current matrix
      	// substitute matrix - only scale is altered from standard
      	GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 

		// draw GUI  
		
		GUI.Box(new Rect(700,0,originalWidth - 700,originalHeight), string.Empty, stylebackGround);
		// In layout units this button sits at x 792, y 374.
		if (GUI.Button(new Rect(originalWidth/2+280, originalHeight/2-10, 100, 55),string.Empty, btnEndLessMode)) {
			MainMenu.IsEndLessMode = true;
			Application.LoadLevel("EndLessScene");
		}
		
		if (GUI.Button(new Rect(originalWidth-255, originalHeight/2+100, 250, 55),string.Empty, btnObjectiveMode)) {
			MainMenu.IsEndLessMode = false;
			Application.LoadLevel("SelectObjective");
		}
		
		if (GUI.Button(new Rect(originalWidth/2+272,originalHeight/2+220, 100, 55),"", btnBack)) {
			Application.LoadLevel("Main Menu");
		}
		
		// restore matrix before returning
      	GUI.matrix = svMat; // restore matrix
		}
}
