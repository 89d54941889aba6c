/*
 * Runs waves by activating pre-placed enemy objects and draws the score GUI. Each frame it counts
 * objects tagged Enemy; when none remain it shows the wave banner for 3 seconds, raises waveCount
 * and WaveNumber, and activates ZombieActivation entries from enemykilled up to WaveNumber. The
 * best kill count is loaded from PlayerPrefs key score and written back whenever enemykilled beats
 * it.
 */
using UnityEngine;
using System.Collections;

public class SpawnStags : MonoBehaviour {

	public GameObject[] ZombieActivation;
	public Vector3 scale;
	public static int enemykilled;
	public int NumberEnemies;
	public int WaveNumber;
	public bool NewWave;
	private float originalWidth = 1024.0f; 
	private float originalHeight = 768.0f;
	public int waveCount;
	public GameObject heart;
	public Vector3 position;
	public static int bestkilled;
	public bool wavetext;
	public static int enemyInThisWaveKilled;
	public int wave;	
	
	public GUIStyle lablestyle;
	public GUIStyle def;
	
	// Use this for initialization
	void Start () {
		enemykilled = 0;
		// enemykilled was just reset to 0, so the next check only changes bestkilled if a negative
		// score was stored.
		bestkilled = PlayerPrefs.GetInt("score",0);
       
	    if(enemykilled>bestkilled)
	    {
	        bestkilled = enemykilled;
	    }	  
		
		WaveNumber = 0;
		waveCount = 0;
		wave=0;
		NewWave = false;
		wavetext = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(enemykilled > bestkilled){
			bestkilled = enemykilled;
			PlayerPrefs.SetInt("score", bestkilled);
		}
		
		// Recounted every frame, so the GUI shows live enemies left.
		NumberEnemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
		if(NumberEnemies <= 0){
			NewWave = true;
			NumberEnemies = 0;
			StartCoroutine(wavewait());
		}
		if(NumberEnemies == 0 && NewWave){
			enemyInThisWaveKilled = 0;
			waveCount++;
			// WaveNumber is a running total: 2, 6, 12, 20, 30 after waves 1 to 5.
			WaveNumber += 2*waveCount;
			SpawnEnemies();
		}
		if(waveCount == 5 ){
			// While waveCount is 5, the count is forced to 0 here, so the per-wave counter in
			// OnGUI shows 0 as its total.
			NumberEnemies = 0;
		}
		
		if(NumberEnemies > 0 ){
			NewWave = false;
		}
	}

	void SpawnEnemies(){
		
		// With enemykilled 2 and WaveNumber 6, entries 2 to 5 activate; the array must hold at
		// least WaveNumber entries.
		for (int i = enemykilled; i < WaveNumber; i++)
		{
			ZombieActivation[i].SetActive(true);
		}	
		NewWave = false;
	}

	void OnGUI () {
		//ResizeGUI
		scale.x = Screen.width / originalWidth; // calculate hor scale
      	scale.y = Screen.height / originalHeight; // calculate vert scale
      	scale.z = 1;
      	Matrix4x4 svMat = GUI.matrix; // save current matrix
      	// substitute matrix - only scale is altered from standard
      	GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
		
		if(wavetext == true){
			GUI.Label(new Rect(originalWidth/2-200,originalHeight/2-100, 400, 200), "WAVE " + waveCount,def);
		}

		//Best Score UI
		GUI.Box(new Rect(10, 210, 200, 60), " ");
		GUI.Label(new Rect(10, 140, 100, 100), "Best", lablestyle);
		GUI.Label(new Rect(15, 210, 200, 60), bestkilled.ToString(), lablestyle);
		//End Best Score UI	
		 
		//Score ui
		GUI.Box(new Rect(10, 340, 200, 60), " ");
		GUI.Label(new Rect(20, 270, 150, 100), "Current", lablestyle);
		GUI.Label(new Rect(15, 340, 200, 60), enemykilled.ToString(), lablestyle);
		GUI.Label(new Rect(65,470,200,60), enemyInThisWaveKilled+"/"+NumberEnemies,lablestyle);
		
		//End Score ui
		// restore matrix before returning
      	GUI.matrix = svMat; // restore matrix
	}
	
	IEnumerator wavewait(){
		wavetext = true;
		yield return new WaitForSeconds(3);
		wavetext = false;
	}
}
