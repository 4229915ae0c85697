/*
 * Drives an enemy that patrols the same four-point loop as PredatorEnemy1 but switches to chasing
 * and burning the player whenever BulletHit.hitbullet is set. Update chooses among death, hit
 * reaction, attack and patrol from static flags and the shared healthenemy4. Coroutines switch
 * timed states back off: waitforhit ends a hit, waitforfire runs one fire cycle, and the Wait
 * coroutines move the patrol to its next leg. The soundstatus and fire flags gate the roar, the
 * fire sound and the fire cycles, so each starts once until a coroutine resets it. OnGUI draws the
 * health bar and hit messages in a 1024x768 layout scaled to the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PredatorEnemy1Attack : MonoBehaviour {
	public Vector3 scale;
	public float originalWidth = 1024f;
	public float originalHeight = 768f;
	public Transform starttarget;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public float moveSpeed = 3.0f;
	public float rotationSpeed = 3.0f;
	public Transform myTransform;
	public Transform player;
	public float distance;
	public float distance1;
	public float distance2;
	public float distance3;
	public float distance4;
	public float number;
	bool bullethit = false;
	/// <summary>
	/// Static: all instances share this health, and Start resets it to 100.
	/// </summary>
	public static int healthenemy4=100;
	bool death=false;
	public bool starttar=true;
	/// <summary>
	/// Gates one-shot sounds: cleared when a roar or fire sound is queued, and set again by
	/// waitforhit and at the end of a fire cycle.
	/// </summary>
	bool soundstatus = true;
	public string transformname=string.Empty;
	public AudioClip roarsound;
	public AudioClip deathsound;
	public AudioClip firesound;
	bool animstate = true;
	public Texture healthbg,healthtexture;
	float healthbarsize=0.0f;
	/// <summary>
	/// Recomputed every frame from BulletHit.hitbullet rather than latched.
	/// </summary>
	bool attackmode=false;
	float playerdistance=0f;
	/// <summary>
	/// True when no fire cycle is running; waitforfire sets it back after its 2.1 plus 4 seconds.
	/// </summary>
	bool fire=true;
	public ParticleSystem Spitfire;
	public GUIStyle textstyle;
	// Use this for initialization
	void Start () {
		fire = true;
		soundstatus = true;
		attackmode = false;
		healthbarsize = 0.0f;
		death = false;
		animstate = true;
		PredatorEnemy1Attack.healthenemy4 = 100;
		bullethit = false;
      	transformname = myTransform.tag;
    }
	// Update is called once per frame
	void Update () {
		Vector3 pos = myTransform.position;  
		// Snaps the height to the active terrain each frame, even after game over and while dead.
		myTransform.position = new Vector3(pos.x,Terrain.activeTerrain.SampleHeight(pos),pos.z); 
		if(GUI_Controller.gameover==false){
			// Attack mode follows the static flag each frame, so once BulletHit.hitbullet is
			// cleared the enemy returns to its patrol.
			if(BulletHit.hitbullet==true){
				attackmode=true;
			}
			else{
				attackmode=false;
			}
			if(PredatorEnemy1Attack.healthenemy4>0){
				death=false;
			}
			else if(PredatorEnemy1Attack.healthenemy4<=0){
				death=true;
			}
			if(death==true && animstate==true){
				// This branch runs once, so the death sound plays whatever soundstatus holds;
				// clearing soundstatus keeps the roar and fire one-shots from following it.
				GetComponent<AudioSource>().PlayOneShot(deathsound);
				soundstatus=false;
				myTransform.GetComponent<Animation>().Play("death");
				StartCoroutine(waitcomplete());
				animstate = false;
			}
			if(death==false){
				
				// A hit counts only for this enemy's tag and only when no reaction is running;
				// clearing hitbody consumes it.
				if(transformname == Hit_Body.name && bullethit==false && Hit_Body.hitbody==true){
					bullethit=true;
					StartCoroutine(waitforhit());
					Hit_Body.hitbody = false;
				}
				if(bullethit==true){
					// The roar comes one second after the hit, and soundstatus stays false until
					// waitforhit restores it at 3.1 seconds.
					if(soundstatus==true){
						StartCoroutine(waitforsound());
						soundstatus=false;
					}
					myTransform.GetComponent<Animation>().Play("offense");
				}
				if(attackmode==true){
					if(bullethit==true){
						// A hit stops the fire particles while the enemy is attacking.
						Spitfire.Stop();
					}
					if(bullethit==false && death==false){
					// The chase uses a fixed speed of 15 instead of moveSpeed and stops once the
					// player is within 20 units.
					playerdistance =(player.position - myTransform.position).magnitude;
					if(playerdistance > 20.0f){
						myTransform.GetComponent<Animation>().Play("walk");
						var direction = player.position - myTransform.position;
						direction.y=0f;
						myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * 15 * Time.deltaTime;
					}
					else if(playerdistance <= 20.0f){
						// Damage is 0.5 per frame in range, so it scales with frame rate: at 60
						// frames per second the player loses 30 health per second.
						PlayerHealth.playerhealth=PlayerHealth.playerhealth - 0.5f;
						// fire allows only one waitforfire cycle at a time.
						if(fire==true){
							StartCoroutine(waitforfire());
							fire=false;
						}
					}
				}
				}
				else if(bullethit==false){
					if(starttar==true){
						distance = (starttarget.position - myTransform.position).magnitude;
						// At exactly 5 units neither branch runs for that frame.
						if(distance > 5.0f){
							myTransform.GetComponent<Animation>().Play("walk");
							var direction = starttarget.position - myTransform.position;
							direction.y=0f;
							myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
							myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
						}
						if(distance < 5.0f){
							myTransform.GetComponent<Animation>().Play("idle");
							starttar = false;
							StartCoroutine (Waitone (2.0f));
						}
					}
					if(number==1f){
						distance1 = (target2.position - myTransform.position).magnitude;
						if(distance1 > 5.0f){
							myTransform.GetComponent<Animation>().Play("walk");
							var direction = target2.position - myTransform.position;
							direction.y=0f;
							myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
							myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
						}
						if(distance1 < 5.0f){
							myTransform.GetComponent<Animation>().Play("idle");
							StartCoroutine (Waittwo( 2.0f));
						}
					}
					if(number == 2f){
						distance2 = (target3.position - myTransform.position).magnitude;
						if(distance2 > 5.0f){
							myTransform.GetComponent<Animation>().Play("walk");
							var direction = target3.position - myTransform.position;
							direction.y=0f;
							myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
							myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
						}
						if(distance2 < 5.0f){
							myTransform.GetComponent<Animation>().Play("idle");
							StartCoroutine (Waitthree( 2.0f));
						}
					}
					if(number==3f){
						distance3 = (target4.position - myTransform.position).magnitude;
						if(distance3 > 5.0f){
							myTransform.GetComponent<Animation>().Play("walk");
							var direction = target4.position - myTransform.position;
							direction.y=0f;
							myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
							myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
						}
						if(distance3 < 5.0f){
							myTransform.GetComponent<Animation>().Play("idle");
							StartCoroutine (Waitfour (2.0f));
						}
					}
					if(number == 4f){
						distance = (starttarget.position - myTransform.position).magnitude;
						if(distance > 5.0f){
							myTransform.GetComponent<Animation>().Play("walk");
							var direction = starttarget.position - myTransform.position;
							direction.y=0f;
							myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
							myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
						}
						if(distance < 5.0f){ 
							myTransform.GetComponent<Animation>().Play("idle");
							StartCoroutine (Waitone (2.0f));
						}
					}
				}
			}
		}
	}

	void OnGUI(){
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		// The health bar hides on game over, but the hit labels below are drawn regardless.
		if(GUI_Controller.gameover==false){
			if(PredatorEnemy1Attack.healthenemy4>0){
				healthbarsize=PredatorEnemy1Attack.healthenemy4*2.3f;
			}
			else{
				healthbarsize=0f;
			}
			GUI.DrawTexture(new Rect(71,100,healthbarsize,20),healthtexture);
			GUI.DrawTexture(new Rect(10,80,300,60),healthbg);
		}
		if(Hit_Body.bodytext==true){
			GUI.Label(new Rect(originalWidth/2f-50,originalHeight/2f-30,100,60),"击中！",textstyle);
			StartCoroutine(Bodytextwait());
		}
		if(Hit_Head.headtext==true){
			// This label has empty text but still starts the timer that clears Hit_Head.headtext.
			GUI.Label(new Rect(originalWidth/2f-50,originalHeight/2f-30,100,60),"",textstyle);
			StartCoroutine(Headtextwait());
		}
		GUI.matrix = svMat;
	}
	IEnumerator Bodytextwait(){
		yield return new WaitForSeconds(2);
		Hit_Body.bodytext=false;
	}
	IEnumerator Headtextwait(){
		yield return new WaitForSeconds(2f);
		Hit_Head.headtext = false;
	}
	IEnumerator waitforfire(){
		// The cycle is skipped when a hit is running at its start. Otherwise it plays the spit
		// animation, waits 2.1 seconds, plays the fire sound when the FX preference is 1, runs 4
		// seconds of particles, then stops and resets.
		if(bullethit==false){
			myTransform.GetComponent<Animation>().Play("predator anim spitfire");
			yield return new WaitForSeconds(2.1f);
			// The sound also needs soundstatus, so it does not overlap a queued roar.
			if(PlayerPrefs.GetInt("FX")==1 && soundstatus==true){
				GetComponent<AudioSource>().PlayOneShot(firesound);
				soundstatus=false;
			}
			Spitfire.Play();
			yield return new WaitForSeconds(4.0f);
			Spitfire.Stop();
			myTransform.GetComponent<Animation>().Stop("predator anim spitfire");
			// Resetting both flags lets Update start the next cycle while the player is still
			// within range.
			soundstatus=true;
			fire=true;
		}
	}
	IEnumerator waitforsound(){
		yield return new WaitForSeconds(1f);
		GetComponent<AudioSource>().PlayOneShot(roarsound);
	}
	IEnumerator waitforhit(){
		yield return new WaitForSeconds(3.1f);
		bullethit=false;
		// Restores soundstatus along with bullethit so the next hit can roar again.
		soundstatus=true;
	}
	IEnumerator Waitone(float waitTime){
		yield return new WaitForSeconds(waitTime);
		number= 1f;
	}
	IEnumerator Waittwo(float waitTime){
		yield return new WaitForSeconds(waitTime);
		number = 2f;
	}
	IEnumerator Waitthree(float waitTime){
		yield return new WaitForSeconds(waitTime);
		number = 3f;
	}
	IEnumerator Waitfour(float waitTime){
		yield return new WaitForSeconds(waitTime);
		number = 4f;
	}
	IEnumerator waitcomplete(){
		// The kill is counted three seconds after death starts.
		yield return new WaitForSeconds(3f);
		DragonCounter.killeddragon=DragonCounter.killeddragon + 1;
	}
}
