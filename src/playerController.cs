/*
 * Reads touches each frame to drive the fire and zoom buttons through the shared GunHanddle,
 * swapping button textures between normal and pressed, and flags game over once player_Health
 * reaches zero.
 */
using UnityEngine;

public class playerController : MonoBehaviour {
	
	public GUITexture fireBtnTexture_Normal ;
	public Texture2D[] fireBtnTextures ;
	public GUITexture zoomBtnTexture_Normal ;
	public Texture2D[] zoomBtnTextures ;
	public static float player_Health;
	public static bool bearAttack;
	
	//GunHanddle Script
	public static GunHanddle gunHanddle = null;	
	
	
	void Awake(){
		// Set in Awake so the static reference is ready before any Start runs in the scene.
		gunHanddle = GetComponent <GunHanddle>();	
	}
	// Use this for initialization
	void Start () {
		player_Health = 200;
		bearAttack = false;
	}
	
	// Update is called once per frame
	void Update () {
	if(Input.touchCount > 0){
			foreach (Touch touch in Input.touches)
			{
				// Stationary repeats on every frame a finger rests still, so holding the fire
				// button calls Shoot once per such frame.
				if(touch.phase ==  TouchPhase.Stationary)
				{
					if(fireBtnTexture_Normal.HitTest(touch.position))
					{
						fireBtnTexture_Normal.texture = fireBtnTextures [1] ;
						gunHanddle.Shoot();
						bearAttack = true;
					}
				}
				else if(touch.phase == TouchPhase.Began)
				{
					if(zoomBtnTexture_Normal.HitTest(touch.position))
					{
						zoomBtnTexture_Normal.texture = zoomBtnTextures [1] ;
						gunHanddle.Zoom();
						gunHanddle.ZoomAdjust(2);
					}
				}
				else if(touch.phase == TouchPhase.Ended)
				{
						fireBtnTexture_Normal.texture = fireBtnTextures [0] ;
						zoomBtnTexture_Normal.texture = zoomBtnTextures [0];
				}
				
			}
		}
		if(player_Health <= 0)
		{
		Controller.gameOver = true;
		}	
	}
}
