using UnityEngine;

/// <summary>
/// Walks to the waypoints tagged chaos1, chaos2 and chaos3 in turn, then approaches the object
/// tagged MainCamera.
/// </summary>
public class chaosdragonlevelselect : MonoBehaviour {

 
	public float moveSpeed=3.0f;
	public float rotationSpeed=3.0f;
	private GameObject starttarget;
	private GameObject target2;
	private GameObject target3;
	private GameObject target4;

	private Transform myTransform;
	private float distance;
	public bool starttar=true;
	public float number;

	/// <summary>
	/// All four tags must be present in the scene, or Update throws on a null target.
	/// </summary>
	void Start () {
		// Caching the transform to optimize, transform lookup is slow as it is a wrapper for the native component
		myTransform = transform; 
		starttarget = GameObject.FindGameObjectWithTag("chaos1");
		target2=GameObject.FindGameObjectWithTag("chaos2");
		target3=GameObject.FindGameObjectWithTag("chaos3");
		target4=GameObject.FindGameObjectWithTag("MainCamera");
	}
	/// <summary>
	/// The stage blocks are separate ifs checked in order, so a stage entered this frame also runs
	/// this frame. At exactly 5.0, or 35.0 for the last stage, neither branch runs and the dragon
	/// does not move.
	/// </summary>
	void Update () {

		if(starttar == true)
		{
			distance=(starttarget.transform.position - myTransform.position).magnitude;
			if (distance > 5.0f) {
				//Rotate the enemy to face the player
				GetComponent<Animation> ().Play ("walk");
				Vector3 direction = starttarget.transform.position - myTransform.position;
				// Zeroing y keeps the dragon upright on uneven ground.
				direction.y = 0.0f; //Set y to zero so that the enemy only rotates on the Y axis, optional
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);

				// Move towards the player at the specified move speed, framerate indepdendent
				myTransform.position += myTransform.forward * moveSpeed*Time.deltaTime;
			}
			if ( distance < 5.0f) {
		
				starttar=false;
				number=1.0f;
			}
		}
		// number is compared exactly, so only the assigned values 1, 2 and 3 select a stage. If
		// starttar is false while number is 0, nothing runs.
		if(number==1.0f)
		{
			distance=(target2.transform.position - myTransform.position).magnitude;
			if (distance > 5.0f) {
				//Rotate the enemy to face the player
				GetComponent<Animation> ().Play ("walk");
				Vector3 direction = target2.transform.position - myTransform.position;
				direction.y = 0.0f; //Set y to zero so that the enemy only rotates on the Y axis, optional
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);

				// Move towards the player at the specified move speed, framerate indepdendent
				myTransform.position += myTransform.forward * moveSpeed*Time.deltaTime;
			}
			if ( distance < 5.0f) {
		
				number=2.0f;
			}
		}
		if(number==2.0f)
		{
			distance=(target3.transform.position - myTransform.position).magnitude;
			if (distance > 5.0f) {
				//Rotate the enemy to face the player
				GetComponent<Animation> ().Play ("walk");
				Vector3 direction = target3.transform.position - myTransform.position;
				direction.y = 0.0f; //Set y to zero so that the enemy only rotates on the Y axis, optional
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);

				// Move towards the player at the specified move speed, framerate indepdendent
				myTransform.position += myTransform.forward * moveSpeed*Time.deltaTime;
			}
			if ( distance < 5.0f) {

				number=3.0f;
			}
		}
		if(number==3.0f)
		{
			distance=(target4.transform.position - myTransform.position).magnitude;
			// The last stage holds 35 units from the camera and plays idle there. number stays 3,
			// so the dragon resumes walking whenever the camera gets more than 35 units away.
			if (distance > 35.0f) {
				//Rotate the enemy to face the player
				GetComponent<Animation> ().Play ("walk");
				Vector3 direction = target4.transform.position - myTransform.position;
				direction.y = 0.0f; //Set y to zero so that the enemy only rotates on the Y axis, optional
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (direction), rotationSpeed * Time.deltaTime);

				// Move towards the player at the specified move speed, framerate indepdendent
				myTransform.position += myTransform.forward * moveSpeed*Time.deltaTime;
			}
			if ( distance < 35.0f) {

				GetComponent<Animation> ().Play("idle");
			}
		}
	}
}
