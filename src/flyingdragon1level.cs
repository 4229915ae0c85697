/*
 * Drives one flying dragon around a looping route of tagged waypoints, playing fly, fire-breath
 * and death animations, with sounds played only when the "FX" preference is 1. Start looks up
 * twelve waypoint objects and four fire effect objects by tag. Update then steps through a float
 * state held in number and picks one of two routes by SelectLevelScript.no. On each route the
 * dragon heads for one waypoint until it is within 5 units, then moves on to the next. At one
 * waypoint it sets off ground fire that costs the static PlayerHealth.playerhealth a point, and at
 * the end it loops back to the first waypoint. Once Hit_Body.name matches this dragon's name, all
 * movement stops, death plays, and DragonCounter.killeddragon rises two seconds later.
 */
using UnityEngine;
using System.Collections;

public class flyingdragon1level : MonoBehaviour 

{
	public ParticleSystem Spitfire;
	/// <summary>
	/// These four fire objects are public, but Start overwrites them with tag lookups, so any
	/// values set in the Inspector are replaced.
	/// </summary>
	public GameObject Spitfireground;
	public GameObject Spitfirestart;
	public AudioClip deathsound;
	public AudioClip firesound;
	public AudioClip flysound;
	public GameObject Spitfireground1;
	public GameObject Spitfirestart1;
	/// <summary>
	/// Speed is in units per second along the dragon's facing; rotationSpeed scales the Slerp
	/// fraction each frame, so 3 with a 0.02 s frame turns 6% of the remaining angle.
	/// </summary>
	public float moveSpeed=6.0f;
	public float rotationSpeed=3.0f;
	/// <summary>
	/// Each targetN is found by tag N+1 and starttarget by tag "2"; starttarget through target6
	/// form the route used when SelectLevelScript.no is 4, and target7 through target12 form the
	/// other route.
	/// </summary>
	private GameObject starttarget;
	private GameObject target2;
	private GameObject target3;
	private GameObject target4;
	private GameObject target6;
	private GameObject target5;
	private GameObject target7;
	private GameObject target8;
	private GameObject target9;
	private GameObject target10;
	private GameObject target11;
	private GameObject target12;
	public Transform myTransform;
	private float distance;
	/// <summary>
	/// These flags stay true until the first waypoint of their route is reached; after that, only
	/// number drives the loop.
	/// </summary>
	public bool starttar=true;
	public bool secondstarttar=true;
	/// <summary>
	/// The route state is 0 before the first waypoint, then 1 through 6; it is assigned only whole
	/// literals here, so the exact == tests match.
	/// </summary>
	public float number;
	private bool bullethit=false;
	private bool death=false;
	/// <summary>
	/// Limits the fire sound to one play per lap: it is cleared after playing near the fire
	/// waypoint and set again in state 4.
	/// </summary>
	private bool soundstatus=true;

	// Use this for initialization
	void Start () {
		myTransform = transform; 
		starttarget = GameObject.FindGameObjectWithTag("2");
		target2=GameObject.FindGameObjectWithTag("3");
		target3=GameObject.FindGameObjectWithTag("4");
		target4=GameObject.FindGameObjectWithTag("5");
		target5=GameObject.FindGameObjectWithTag("6");
		target6=GameObject.FindGameObjectWithTag("7");
		target7=GameObject.FindGameObjectWithTag("8");
		target8=GameObject.FindGameObjectWithTag("9");
		target9=GameObject.FindGameObjectWithTag("10");
		target10=GameObject.FindGameObjectWithTag("11");
		target11=GameObject.FindGameObjectWithTag("12");
		target12=GameObject.FindGameObjectWithTag("13");
		// FindGameObjectWithTag skips inactive objects, so the fire objects must be active in the
		// scene when Start runs.
		Spitfireground=GameObject.FindGameObjectWithTag("groundfire");
		Spitfirestart=GameObject.FindGameObjectWithTag("landpredatorfire");
		Spitfireground1=GameObject.FindGameObjectWithTag("groundfire1");
		Spitfirestart1=GameObject.FindGameObjectWithTag("landpredatorfire1");
		soundstatus=true;
		bullethit=false;
		death=false;

	}
	// Update is called once per frame
	void Update () {

		// Hit_Body.name names the dragon shot last: this one dies once, and its kill is counted
		// after waitcomplete's wait.
		if (death == false && Hit_Body.name == name)
		{
			// Setting death also halts both movement branches below, since each is guarded by
			// death == false.
			death = true;
			if(PlayerPrefs.GetInt("FX")==1)
			{
				GetComponent<AudioSource>().PlayOneShot(deathsound);
			}
			GetComponent<Animation>().Play("death");
			StartCoroutine(waitcomplete());
		}
		// While FX is 1, the fly clip is started again whenever the source is idle, including
		// after death; Play also starts the source's own assigned clip.
		if(PlayerPrefs.GetInt("FX")==1)
		{
			if (GetComponent<AudioSource> ().isPlaying == false) {
				GetComponent<AudioSource> ().PlayOneShot (flysound);
				GetComponent<AudioSource> ().Play ();
			}
		}
		// A value of 4 uses starttarget through target6 with the first pair of fire effects; any
		// other value uses target7 through target12 with the "1" effects.
		if (SelectLevelScript.no == 4)
		{
			if (death == false && bullethit == false)
			{
			
				// Several state blocks can run in one frame, because a state set in one block is
				// tested by the next block straight away.
				if (starttar == true)
				{
					distance = (starttarget.transform.position - myTransform.position).magnitude;
					// A distance of exactly 5 takes neither branch that frame.
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = starttarget.transform.position - myTransform.position;
						// Unlike chaosdragonlevelselect, the y component is kept here, so the
						// dragon pitches toward waypoints at other heights.
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);

						// Move towards the player at the specified move speed, framerate indepdendent
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						starttar = false;
						number = 1.0f;
					}
				}
				if (number == 1.0f)
				{
					distance = (target2.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target2.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);

						// Move towards the player at the specified move speed, framerate indepdendent
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						number = 2.0f;
					}
				}
				if (number == 2.0f)
				{
					distance = (target3.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target3.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);

						// Move towards the player at the specified move speed, framerate indepdendent
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					// The fire sound starts within 20 units, ahead of the 5-unit arrival, and
					// soundstatus keeps it to one play until state 4 sets it again.
					if (distance < 20.0f)
					{
						if(PlayerPrefs.GetInt("FX")==1)
						{
							if (soundstatus == true)
							{
								GetComponent<AudioSource>().PlayOneShot(firesound);
								soundstatus = false;

							}
						}
					}
					if (distance < 5.0f)
					{
						// The ground fire starts once, on arrival at the tag "4" waypoint, and
						// waitforfire takes one health point and stops it 4 s later.
						Spitfireground.GetComponent<ParticleSystem>().Play();
						StartCoroutine(waitforfire());
						// Moving to state 3 in the same frame keeps the ground fire and its
						// coroutine from starting again.
						number = 3.0f;
					}
				}
				if (number == 3.0f)
				{
					distance = (target4.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
						// Play is called on every frame of this leg and a stop coroutine is
						// started each frame, so the breath effect keeps running until about 0.2 s
						// after arrival.
						Spitfirestart.GetComponent<ParticleSystem>().Play();
						GetComponent<Animation>().Play("fly_breath");
						Vector3 direction = target4.transform.position - myTransform.position;

						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
						StartCoroutine(waitforfirestart());

					}
					if (distance < 5.0f)
					{
						number = 4.0f;
					}
				}
				if (number == 4.0f)
				{
					// Set on every frame of this state, which makes the fire sound ready for the
					// next pass through state 2.
					soundstatus = true;
					distance = (target5.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target5.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						number = 5.0f;
					}
				}
				if (number == 5.0f)
				{
					distance = (target6.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target6.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						number = 6.0f;
					}
				}
				if (number == 6.0f)
				{
					// State 6 heads back to the route's first waypoint and then restarts at state
					// 1, so the route repeats until death.
					distance = (starttarget.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = starttarget.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						number = 1.0f;

					}
				}
			}
		
		}
		else
		{
			// Mirrors the first route, using secondstarttar, target7 through target12 and the "1"
			// fire effects.
			if (death == false && bullethit == false)
			{
				if (secondstarttar == true)
				{
					distance = (target7.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target7.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						secondstarttar = false;
						number = 1.0f;

					}
				}
				if (number == 1.0f)
				{
					distance = (target8.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target8.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						number = 2.0f;
					}
				}
				if (number == 2.0f)
				{
					distance = (target9.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target9.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					// Same 20-unit fire sound rule as the first route, sharing the one soundstatus
					// flag.
					if (distance < 20.0f)
					{
						if(PlayerPrefs.GetInt("FX")==1)
						{
							if (soundstatus == true)
							{
								GetComponent<AudioSource>().PlayOneShot(firesound);
								soundstatus = false;

							}
						}
					}
					if (distance < 5.0f)
					{
						// As on the first route, one health point is taken here and the ground
						// fire stops 4 s later.
						Spitfireground1.GetComponent<ParticleSystem>().Play();
						StartCoroutine(waitforfire1());
						number = 3.0f;
					}
				}
				if (number == 3.0f)
				{
					distance = (target10.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
						Spitfirestart1.GetComponent<ParticleSystem>().Play();
						GetComponent<Animation>().Play("fly_breath");
						Vector3 direction = target10.transform.position - myTransform.position;

						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
						// One coroutine starts per frame, as on the first route, so this effect
						// also ends about 0.2 s after arrival.
						StartCoroutine(waitforfirestart1());
					}
					if (distance < 5.0f)
					{

						number = 4.0f;
					}
				}
				if (number == 4.0f)
				{
					soundstatus = true;
					distance = (target11.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target11.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						number = 5.0f;
					}
				}
				if (number == 5.0f)
				{
					distance = (target12.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target12.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						number = 6.0f;
					}
				}
				if (number == 6.0f)
				{
					// Returns to target7 and restarts at state 1, closing the second route's loop.
					distance = (target7.transform.position - myTransform.position).magnitude;
					if (distance > 5.0f)
					{
					//Rotate the enemy to face the player
						GetComponent<Animation>().Play("fly");
						Vector3 direction = target7.transform.position - myTransform.position;
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
						myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					}
					if (distance < 5.0f)
					{

						number = 1.0f;

					}
				}
			}
		}
		
		}
	/// <summary>
	/// The decrement runs before the yield, in the same frame StartCoroutine is called;
	/// PlayerHealth.playerhealth is static, so every dragon with this script lowers the same value.
	/// </summary>
	IEnumerator waitforfire()
	{
		PlayerHealth.playerhealth--;
		yield return new WaitForSeconds(4);
		Spitfireground.GetComponent<ParticleSystem>().Stop();	
	}
	/// <summary>
	/// Only stops the effect; because Update restarts it on each frame of state 3, the last of
	/// these stops decides when it ends.
	/// </summary>
	IEnumerator waitforfirestart()
	{

		yield return new WaitForSeconds(0.2f);
		Spitfirestart.GetComponent<ParticleSystem>().Stop();	
	}
	IEnumerator waitforfire1()
	{
		PlayerHealth.playerhealth--;
		yield return new WaitForSeconds(4);
		Spitfireground1.GetComponent<ParticleSystem>().Stop();	
	}
	IEnumerator waitforfirestart1()
	{

		yield return new WaitForSeconds(0.2f);
		Spitfirestart1.GetComponent<ParticleSystem>().Stop();	
	}

	/// <summary>
	/// The kill is counted 2 s after death begins rather than at the hit, and
	/// DragonCounter.killeddragon is static, so all dragons add to the same count.
	/// </summary>
	IEnumerator waitcomplete()
	{
		yield return new WaitForSeconds(2);
		DragonCounter.killeddragon++;

	}
}
