/*
 * On each left click, casts a ray from the main camera through the cursor and loads LevelOnMap
 * when the first object hit is named LoadMapTrigger.
 */
using UnityEngine;

public class SelectObjective : MonoBehaviour {
	
	private GameObject clickedGmObj;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			clickedGmObj = GetClickedGameObject();
			if(clickedGmObj != null && clickedGmObj.name == "LoadMapTrigger"){
					Application.LoadLevel("LevelOnMap");	
			}
		}
	}
	GameObject GetClickedGameObject() {
    	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    	RaycastHit hit;
    	if(Physics.Raycast(ray, out hit, Mathf.Infinity)) {
        	return hit.transform.gameObject;
    	}
        // Returned when the ray hits no collider.
        return null;
	}
}
