using UnityEngine;

public class SelectedBore : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The left-button press is read globally, so a click anywhere sets the selection, not only
		// a click on this object.
		if(Input.GetMouseButtonDown(0)){
			SelectGameMode.selectedObject = 1;
		}
	}
}
