/*
 * Drives one patrolling enemy that walks a four-point loop over the terrain, reacts to body hits,
 * dies when the shared health runs out, and draws a health bar and hit messages. Update reads
 * static flags set elsewhere (GUI_Controller, Hit_Body, Hit_Head) and moves the patrol along
 * through the number field, which timed coroutines change after each two-second stop. Coroutines
 * also clear the hit, death and message states and count the kill, so behaviour depends on
 * WaitForSeconds timing and not only on Update. Health is static, so all instances share one
 * value, and Start resets it to 100.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PredatorEnemy1 : MonoBehaviour {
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
	public float distance;
	public float distance1;
	public float distance2;
	public float distance3;
	public float distance4;
	public float number;
	bool bullethit = false;
	/// <summary>
	/// Static: every PredatorEnemy1 reads and writes this one value, and any instance's Start
	/// resets it to 100.
	/// </summary>
	public static int health=100;
	bool death=false;
	public bool starttar=true;
	public string transformname=string.Empty;
	/// <summary>
	/// Cleared once the death animation starts, so the death branch in Update runs only once per
	/// enemy.
	/// </summary>
	bool animstate = true;
	public Texture healthbg,healthtexture;
	float healthbarsize=0.0f;
	public GUIStyle textstyle;
	// Use this for initialization
	void Start () {
		healthbarsize = 0.0f;
		death = false;
		animstate = true;
		PredatorEnemy1.health = 100;
		bullethit = false;
      	// The tag is compared with Hit_Body.name to decide whether a body hit belongs to this
      	// enemy.
      	transformname = myTransform.tag;
    }
	// Update is called once per frame
	void Update () {
		Vector3 pos = myTransform.position;  
		// Snaps the height to the active terrain each frame before any other check, so it still
		// runs after game over and while dead.
		myTransform.position = new Vector3(pos.x,Terrain.activeTerrain.SampleHeight(pos),pos.z); 
		if(GUI_Controller.gameover==false){
			if(PredatorEnemy1.health>0){
				death=false;
			}
			else if(PredatorEnemy1.health<=0){
				death=true;
			}
			if(death==true && animstate==true){
				myTransform.GetComponent<Animation>().Play("death");
				StartCoroutine(waitcomplete());
				animstate = false;
			}
			if(death==false){
				
				// A hit counts only when it carries this enemy's tag and no hit reaction is
				// already running; clearing hitbody consumes it so later frames do not restart the
				// 3.1-second timer.
				if(transformname == Hit_Body.name && bullethit==false && Hit_Body.hitbody==true){
					bullethit=true;
					StartCoroutine(waitforhit());
					Hit_Body.hitbody = false;
				}
				// While bullethit is true the offense animation replaces patrol movement until
				// waitforhit clears it.
				if(bullethit==true){
					myTransform.GetComponent<Animation>().Play("offense");
				}
				if(bullethit==false){
					// Patrol: starttar sends the enemy to starttarget first, and after that number
					// picks the leg: 1 to target2, 2 to target3, 3 to target4, and 4 back to
					// starttarget, which sets 1 again so the loop repeats. Each leg walks until
					// within 5 units, idles, and the next number is set two seconds later.
					if(starttar==true){
						distance = (starttarget.position - myTransform.position).magnitude;
						// At exactly 5 units neither branch runs, so the enemy keeps its last
						// animation and position for that frame.
						if(distance > 5.0f){
							myTransform.GetComponent<Animation>().Play("walk");
							var direction = starttarget.position - myTransform.position;
							// Zeroing y keeps the turn horizontal, so LookRotation does not tilt
							// the model toward a higher or lower target.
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
		// Scales the IMGUI matrix from the 1024x768 layout; on a 1920x1080 screen the scale is
		// 1.875 by 1.40625.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if(GUI_Controller.missionsuccess==false && GUI_Controller.missionfailed==false){
			if(PredatorEnemy1.health>0){
				// The bar is 2.3 layout pixels wide per health point, so 100 health gives 230.
				healthbarsize=PredatorEnemy1.health*2.3f;
			}
			else{
				healthbarsize=0f;
			}
			GUI.DrawTexture(new Rect(71,100,healthbarsize,20),healthtexture);
			GUI.DrawTexture(new Rect(10,80,300,60),healthbg);
			if(Hit_Body.bodytext==true){
				// The 100x60 label is centred on the layout: its corner is at 512-50 by 384-30.
				GUI.Label(new Rect(originalWidth/2f-50,originalHeight/2f-30,100,60),"击中！",textstyle);
				// Started on every OnGUI call while the flag is true, so several timers may run;
				// the first to finish clears the flag about two seconds after it was set.
				StartCoroutine(Bodytextwait());
			}
			if(Hit_Head.headtext==true){
				GUI.Label(new Rect(originalWidth/2f-50,originalHeight/2f-30,100,60),"爆头！",textstyle);
				StartCoroutine(Headtextwait());
			}
		}
		// Restoring the saved matrix keeps this scaling out of other scripts' OnGUI.
		GUI.matrix = svMat;
	}
	void OnCollisionEnter(Collision col){
		if(col.transform.tag == "Bullet"){
			// Any colliding object tagged Bullet is destroyed; health is not changed here.
			UnityEngine.Object.Destroy(col.gameObject);
		}
	}
	IEnumerator Bodytextwait(){
		yield return new WaitForSeconds(2);
		Hit_Body.bodytext=false;
	}
	IEnumerator Headtextwait(){
		yield return new WaitForSeconds(2f);
		Hit_Head.headtext = false;
	}
	IEnumerator waitforhit(){
		// The hit reaction lasts 3.1 seconds, and then patrol resumes.
		yield return new WaitForSeconds(3.1f);
		bullethit=false;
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
		yield return new WaitForSeconds(1.0f);
		// Adds one to the shared kill count one second after the death animation starts.
		DragonCounter.killeddragon=DragonCounter.killeddragon + 1;
	}
}
