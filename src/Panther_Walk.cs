/*
 * Each frame, keeps the animal on the active terrain and walks it toward one of four targets
 * picked at random by number. Farther than 5 units, it plays Walk, turns partly toward the target
 * on the horizontal plane and steps forward at walkSpeed; nearer, a new index is drawn, so it
 * wanders between the four points.
 */
using UnityEngine;

public class Panther_Walk : MonoBehaviour {
	public float moveSpeed = 3;	
	public float walkSpeed = 1;
	public float runSpeed = 7;
	public Transform target0;
	public Transform target1;
	public Transform target2;
	public Transform target3;
	public float rotationSpeed = 3;
	public float distance;
	private bool isAttacking;
	/// <summary>
	/// Index 0 to 3, held as a float and compared with whole literals.
	/// </summary>
	private float number;
	// Use this for initialization
	void Start () {
		number = Random.Range(0,4);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		// Lifts the pivot above ground by a twentieth of its height scale: a y scale of 2 gives
		// 0.1 units.
		float yOffset = transform.localScale.y / 20f;
		transform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos) +yOffset, pos.z);
		// The four checks are separate ifs, so a new index drawn in one block runs its own block
		// in the same frame when it is higher.
		if(number == 0){
			distance = (target0.position - transform.position).magnitude;
			if(distance > 5){
				transform.animation.Play("Walk");
				Vector3 targetDir = target0.position - transform.position;
				// Flattening the direction keeps the turn to yaw only, so the panther never
				// pitches toward a higher or lower target.
				targetDir.y = 0;
					transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      	Quaternion.LookRotation(targetDir), 
			                                      	rotationSpeed * Time.deltaTime);	
				transform.position += transform.forward * walkSpeed * Time.deltaTime;		
			}
			// At exactly 5 units neither branch runs, so the panther stands still without a new
			// pick.
			if(distance < 5){
			number = Random.Range(0,4);
			}
		}
		if(number == 1){
			distance = (target1.position - transform.position).magnitude;
			if(distance > 5){
				transform.animation.Play("Walk");
				Vector3 targetDir = target1.position - transform.position;	
				targetDir.y = 0;
					transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      	Quaternion.LookRotation(targetDir), 
			                                      	rotationSpeed * Time.deltaTime);	
				transform.position += transform.forward * walkSpeed * Time.deltaTime;		
			}	
			if(distance < 5){
				number = Random.Range(0,4);
			}
		}
		if(number == 2){
			distance = (target2.position - transform.position).magnitude;
			if(distance > 5){
				transform.animation.Play("Walk");
					Vector3 targetDir = target2.position - transform.position;	
					targetDir.y = 0;
					transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      	Quaternion.LookRotation(targetDir), 
			                                      	rotationSpeed * Time.deltaTime);	
				transform.position += transform.forward * walkSpeed *Time.deltaTime;		
			}
			
			if(distance < 5){
			number = Random.Range(0,4);
			}
	}
		if(number == 3){
			distance = (target3.position - transform.position).magnitude;
			if(distance > 5){
			transform.animation.Play("Walk");
				Vector3 targetDir = target3.position - transform.position;	
					targetDir.y = 0;
					transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      	Quaternion.LookRotation(targetDir), 
			                                      	rotationSpeed * Time.deltaTime);	
				transform.position += transform.forward * walkSpeed * Time.deltaTime;	
			}
			
			if(distance < 5){
			number = Random.Range(0, 4);
			}	
		}
	}	
}
