/*
 * Ground enemy that stays snapped to the terrain and, while GUI_Controller.gameover is false,
 * reacts to play. When Hit_Body.name equals its own name it dies once: it plays the Death
 * animation, plays its sound 0.2 seconds later, and increments DragonCounter.killeddragon once.
 * Before that it idles until FPSInputController.firestatus is seen. It then stays aggressive,
 * walking toward the player beyond 10 units and attacking within 10.
 */
using UnityEngine;
using System.Collections;
public class GroundDragonIdle1 : MonoBehaviour 
{
	public AudioClip deathsound;
	public Transform myTransform;
	public Transform player;
	public float moveSpeed =3;
	public float rotationSpeed=3;
	
	public string transformname = string.Empty;
	
	private bool soundstatus = true;
	private bool attackmode;
	private bool death;
	private bool animstate = true;
	private bool counter = true;
	public int GroundDragon1health = 100;
	public Texture healthbg;
	public Texture healthtexture;
	private float healthbarsize;
	private float playerdistance;
	
	void Start()
	{
		soundstatus = true;
		attackmode = false;
		counter = true;
		healthbarsize = 0f;
		death = false;
		animstate = true;
		GroundDragon1health = 100;
		transformname = myTransform.name;
	}
	
	void Update()
	{		
	Vector3 tempposition = myTransform.position;
		// Snaps to terrain height every frame, even while gameover halts the rest of the logic.
		myTransform.position = new Vector3(tempposition.x, Terrain.activeTerrain.SampleHeight(tempposition), tempposition.z);
		
	if(!GUI_Controller.gameover)
	{	
		if(transformname == Hit_Body.name)
		{
			death = true;
			
			if(animstate)
			{
				if(soundstatus)
				{
					StartCoroutine(waitforsound());
					soundstatus=false;
				}			
				myTransform.GetComponent<Animation>().Play("Death");
				animstate = false;
			}
			
			// counter keeps the kill count from rising more than once, though the name match holds
			// on every later frame.
			if(counter)
			{
				DragonCounter.killeddragon++;
				counter = false;
			}

		}
			
			if(FPSInputController.firestatus)
			{
				attackmode= true;
			}
			
			if(!death)
			{
			 if(attackmode)
			{
			if(!death)
			{
			
			playerdistance = (player.position - myTransform.position).magnitude;
				
			if(playerdistance > 10)
			{
				
			myTransform.GetComponent<Animation>().Play("Walk");	
			Vector3 direction = player.position - myTransform.position;
			direction.y = 0;
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed*Time.deltaTime);
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			
			}
			
						
			else if(playerdistance <= 10)
			{
			myTransform.GetComponent<Animation>().Play("Attack1");	
			// Drained on every frame in range, so the rate depends on frame rate: at 60 fps this
			// is about 18 health per second.
			PlayerHealth.playerhealth -= 0.3f;
			}
	}
	}
	}
	}	
		
		
	}
	
	IEnumerator waitforsound()
	{
		yield return new WaitForSeconds(0.2f);
		GetComponent<AudioSource>().PlayOneShot(deathsound);
	}
	
}
