using UnityEngine;
/// <summary>
/// Holds a static score that is set to 0 whenever a scene with this component loads.
/// </summary>
public class GUI_Score : MonoBehaviour {
	public static int score;
	// Use this for initialization
	void Awake () {
		score = 0;
	}
	
	void OnGUI(){
	}
}
