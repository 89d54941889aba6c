using UnityEngine;

/// <summary>
/// Counts down from TotalMints minutes and sets Controller.gameOver once when time runs out.
/// </summary>
public class StopWatch : MonoBehaviour {
	
	//variables
	public Texture timerTexture;
	Vector3 scale;
	public GUIStyle def;
	public GUIStyle danger;
	private float startTime;
	private string textTime;
	private float guiTime;
	private float originalWidth = 1024.0f; 
	private float originalHeight = 768.0f;
	public float TotalMints=2;
	public float Mints;
	public float Seconds;
	private bool TimerStopOnce;
	void Awake(){
		TimerStopOnce = false;
		// Recorded in Awake, so the countdown runs from when this object loads.
		startTime = Time.time;
	}
	
	void OnGUI(){
		//ResizeGUI
		scale.x = Screen.width / originalWidth; // calculate hor scale
      	scale.y = Screen.height / originalHeight; // calculate vert scale
      	scale.z = 1;
      	Matrix4x4 svMat = GUI.matrix; // save current matrix
      	// substitute matrix - only scale is altered from standard
      	GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
		
		//draw Timer
		GUI.DrawTexture(new Rect(originalWidth-295,70,301,82), timerTexture);
		guiTime = Time.time - startTime;
		
		int minutes = (int)(guiTime/60);
		int seconds = (int)(guiTime%60);
		if(guiTime < TotalMints * 60){
		// With TotalMints 2, 0 s shows 01:59 and 61 s shows 00:58. Time is up at 120 s, and from
		// then on every frame takes the else branch.
		Mints = TotalMints - 1 - minutes;
		Seconds = 59 - seconds; 
		}else{
			Mints = 0;
			Seconds = 0;
			// OnGUI runs several times per frame, so this flag keeps gameOver from being set more
			// than once.
			if(TimerStopOnce == false)
			{
				Controller.gameOver = true;
				TimerStopOnce = true;
			}
		}
		textTime = string.Format("{0:00}:{1:00}",Mints,Seconds);	
		// Switches to the danger style for the final 30 seconds.
		if(Mints == 0 && Seconds < 30){
		GUI.Label(new Rect(originalWidth-120,55,300,75),textTime,danger);	
		}else{
		GUI.Label(new Rect(originalWidth-120,55,300,75),textTime,def);
		}
		
		// restore matrix before returning
      	GUI.matrix = svMat; // restore matrix
	}
}
