/*
 * Drives a galloping zebra around four target points: every frame it snaps to the active terrain,
 * then heads for the target chosen by number. Beyond distanceFromPoint it plays galop, eases its
 * rotation toward the target and advances along its current forward at walkSpeed; inside that
 * range it draws another random index from 0 to 3.
 */
using UnityEngine;

public class Zebra_Walk : MonoBehaviour {
	public float walkSpeed = 1;
	public Transform target0;
	public Transform target1;
	public Transform target2;
	public Transform target3;
	
	public float rotationSpeed = 3;
	public float distanceFromPoint = 1;
	
	private float distance;
	private bool isAttacking;
	private float number;
	// Use this for initialization
	void Start () {
		number = Random.Range(0,4);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		float yOffset = transform.localScale.y / 80f;
		// Replacing y each frame discards any height change from moving along a tilted forward;
		// the zebra stays one eightieth of its y scale above ground.
		transform.position = new Vector3(pos.x, Terrain.activeTerrain.SampleHeight(pos) + yOffset, pos.z);
		// Blocks are independent ifs: if block 0 draws 2, block 2 also runs this frame, while a
		// drawn 0 waits until the next frame.
		if(number == 0){
			distance = (target0.position - transform.position).magnitude;
			if(distance > distanceFromPoint){
				transform.animation.Play("galop");	
				Vector3 targetDir = target0.position - transform.position;
					transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      	Quaternion.LookRotation(targetDir), 
			                                      	rotationSpeed * Time.deltaTime);		
				transform.position += transform.forward * walkSpeed * Time.deltaTime;		
			}
			if(distance < distanceFromPoint){
			number = Random.Range(0,4);
			}
		}
		if(number == 1){
			distance = (target1.position - transform.position).magnitude;
			if(distance > distanceFromPoint){
				transform.animation.Play("galop");	
				Vector3 targetDir = target1.position - transform.position;		
					transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      	Quaternion.LookRotation(targetDir), 
			                                      	rotationSpeed * Time.deltaTime);		
				transform.position += transform.forward * walkSpeed * Time.deltaTime;		
			}	
			if(distance < distanceFromPoint){
				number = Random.Range(0,4);
			}
		}
		if(number == 2){
			distance = (target2.position - transform.position).magnitude;
			if(distance > distanceFromPoint){
			transform.animation.Play("galop");
					Vector3 targetDir = target2.position - transform.position;	
					transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      	Quaternion.LookRotation(targetDir), 
			                                      	rotationSpeed * Time.deltaTime);
				transform.position += transform.forward * walkSpeed * Time.deltaTime;		
	}
			
			if(distance < distanceFromPoint){
			number = Random.Range(0,4);
			}
		}
		if(number == 3){
			distance = (target3.position - transform.position).magnitude;
			if(distance > distanceFromPoint){
				transform.animation.Play("galop");
					Vector3 targetDir = target3.position - transform.position;	
					transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      	Quaternion.LookRotation(targetDir), 
			                                      	rotationSpeed * Time.deltaTime);		
				transform.position += transform.forward * walkSpeed * Time.deltaTime;
			}
			
			// With distance exactly equal to distanceFromPoint, neither check passes and the zebra
			// holds position without a new pick.
			if(distance < distanceFromPoint){
			number = Random.Range(0, 4);
			}	
		}
	}
}
