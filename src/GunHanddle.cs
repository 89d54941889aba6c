using UnityEngine;

/// <summary>
/// The gun on the player, beside playerController. Shoot kills the "Enemy" under the centre of the
/// screen and counts it for SpawnStags; Zoom and ZoomAdjust work the scope on the main camera.
/// </summary>
public class GunHanddle : MonoBehaviour {
	
	private float normalView;
	private bool zoomed;
	
	void Start () {
		normalView = Camera.main.fieldOfView;
	}
	
	public void Shoot () {
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		RaycastHit hit;
		// A kill makes the enemy inactive, so the counts of MissionCompletion and SpawnStags drop.
		if(Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.transform.tag == "Enemy"){
			hit.transform.gameObject.SetActive(false);
			SpawnStags.enemykilled++;
			SpawnStags.enemyInThisWaveKilled++;
		}
	}
	
	// Switches the scope in and out; ZoomAdjust then sets the view for the new state.
	public void Zoom () {
		zoomed = !zoomed;
	}
	
	public void ZoomAdjust (float n) {
		Camera.main.fieldOfView = zoomed ? normalView / n : normalView;
	}
}
