/*
 * Each frame, holds the tiger a twentieth of its y scale above the active terrain and plays the
 * idle animation picked by number; values outside 0 to 3 start none.
 */
using UnityEngine;

public class Tiger_Idle : MonoBehaviour {
	public float number;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		float yOffset = transform.localScale.y / 20f;
		transform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos) + yOffset, pos.z);
		if(number == 0){
			transform.animation.Play("Clean");
		}
		else if(number == 1){
			transform.animation.Play("Eat");
		}
		else if(number == 2){
			transform.animation.Play("Hiss");
		}
		else if(number == 3){
			transform.animation.Play("Stealth_Idle");
		}
	}
}
