/*
 * Drives the in-level menu overlay and the pause flow. OnGUI draws in a 1024x768 design space
 * scaled to the screen. It first shows a start panel with hints, then a pause button, and once
 * other code sets missionsuccess or missionfailed, a full-screen result panel with next, retry,
 * home and ad buttons. The public static flags are the shared state: Awake resets them on each
 * scene load, and enemy scripts such as GroundDragonIdle1 stand still while gameover is true. pap
 * disables the scene's enemy and player scripts and shows the pause menu object; resme re-enables
 * them and restores normal time.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
public class GUI_Controller : MonoBehaviour
{
    /// <summary>
    /// Per-axis GUI scale, rebuilt on every OnGUI pass from the screen size; z stays 1 so the
    /// matrix leaves depth untouched.
    /// </summary>
    public Vector3 scale;
	public AudioClip btnaudio;
	
	/// <summary>
	/// Design resolution that every GUI rect is laid out in. The screen size divided by these gives
	/// the scale, e.g. a 2048x1536 screen gives (2, 2), so a 200x90 button draws as 400x180.
	/// </summary>
	public float originalWidth  = 1024.0f;  // your game developement scree width
	public float originalHeight = 768.0f;	// your game developement scree height

	public string hint;
	public string headhint;
	
    /// <summary>
    /// Static so other scripts can read and set them without a reference. Static values outlive a
    /// scene load, which is why Awake resets them.
    /// </summary>
    public static bool pause;
    public static bool resume;
    public static bool missionfailed;
    public static bool missionsuccess;
    /// <summary>
    /// True while play is halted (start panel, paused, or a result shown); GroundDragonIdle1 skips
    /// its behaviour in Update while this is set.
    /// </summary>
    public static bool gameover = true;
    public static bool adstatus;
	
	
	
    /// <summary>
    /// True until the start button is pressed; while true only the start panel and hints are drawn.
    /// </summary>
    private bool start = true;
	
   
    public GUIStyle empty;
	public GUIStyle AdButtonStyle;
    public GUIStyle btnstyle;
    public GUIStyle homestyle;
    public GUIStyle resumestyle;
    public GUIStyle retrystyle;
    public GUIStyle nextstyle;
    public GUIStyle startstyle;
    public GUIStyle textstyle;
	
	
	
    public Texture pausetext;    
    public Texture bg;
    public Texture pausedtext;
    public Texture completedtext;
	public Texture failedtext;
	public Texture hintbg;
	public Texture winReway;
	
	
	private int torrenixpase;
	/// <summary>
	/// Count OnGUI passes after play begins and while the success panel shows. OnGUI runs more than
	/// once per frame, so the checks against 1 or 2 fire on the first passes, not the first frames.
	/// </summary>
	private int guicount;
	private int successguicount;
	
    public GameObject pausegame;
	public GameObject torrenix;

	private int level;
	/// <summary>
	/// Furthest level index stored in PlayerPrefs under LastLevel, read in Start and compared by
	/// CheckLevel.
	/// </summary>
	private int savedlevel = 1;
	
	/// <summary>
	/// One-shot latches for this scene instance: the SDK interstitial and the 20-gold reward each
	/// happen once, though the result panel code runs on every OnGUI pass.
	/// </summary>
	private Boolean isShowAd = true;
	private Boolean isReward = true;
	
    //Called When the Game Scene First Loads
    void Awake()
    {
        // Awake runs before any Start in the scene, so scripts reading these statics in their own
        // Start see fresh values rather than those left from the previous scene.
        start = true;
        gameover = true;
        adstatus = true;
        pause = false;
        resume = true;
        missionfailed = false;
        missionsuccess = false;
    
    }

    // Use this for initialization
    void Start()
    {
    	torrenixpase = 0;
		guicount = 0;
		successguicount = 0;
		
		// Time.timeScale is global and survives LoadLevel, so a zero left by a pause before a
		// reload is undone here.
		Time.timeScale = 1.0f;
		
		level = Application.loadedLevel;
        // GetInt returns 0 when LastLevel was never saved, so any level with a build index above 0
        // is recorded the first time it loads.
        savedlevel = PlayerPrefs.GetInt("LastLevel");
        CheckLevel();
		
        print("start");
    }

    /// <summary>
    /// Opens the pause menu: hides torrenix, shows pausegame, then disables the enemy AI scripts
    /// and the player's FPSInputController listed for the current scene, so nothing moves or
    /// attacks while paused. Each named object must exist in that scene, because GameObject.Find
    /// returns null and the chained GetComponent call would then throw. A scene not listed only
    /// gets the menu toggled. The Admob interstitial is requested last.
    /// </summary>
    public void pap()
    {
		
	torrenix.SetActive(false);
	pausegame.SetActive(true);
	
	Debug.Log("jdfs");	
	if(Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level2")
	{
		
		GameObject.Find("blackDragon 1").GetComponent<FlyingDragonAttack1>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}

	else if(Application.loadedLevelName == "Level3")
	{
		
		GameObject.Find("predator2").GetComponent<PredatorEnemy2>().enabled = false;
		GameObject.Find("predator1").GetComponent<PredatorEnemy1Attack>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}

	else if(Application.loadedLevelName == "Level4")
	{
		Debug.Log("adslun");
		GameObject.Find("blackDragon").GetComponent<FlyingDragonAttack1>().enabled = false;
		GameObject.Find("GroundBug1").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}

	else if(Application.loadedLevelName == "Level5")
	{
		Debug.Log("adslun");
		GameObject.Find("predator2").GetComponent<PredatorFighting2>().enabled = false;
		GameObject.Find("predator1").GetComponent<PredatorFighting1>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}
	
	else if(Application.loadedLevelName == "Level6")
	{
		Debug.Log("adslun");
		GameObject.Find("blackDragon 1").GetComponent<FlyingDragonAttack1>().enabled = false;
		GameObject.Find("blackDragon2").GetComponent<FlyingDragonAttack2>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}
	else if(Application.loadedLevelName == "Level7")
	{
		Debug.Log("adslun");
		GameObject.Find("DragonBug1").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug2").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug3").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug4").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug5").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}
	
	else if(Application.loadedLevelName == "Level8")
	{
		Debug.Log("adslun");
		GameObject.Find("DragonBug1").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug2").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug3").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug4").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug5").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug6").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("DragonBug7").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}
	
	else if(Application.loadedLevelName == "Level9")
	{
		
		GameObject.Find("GroundBug1").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("GroundBug3").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("GroundBug4").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("GroundBug5").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("chaosDragon").GetComponent<ChaosDragon1>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}
	
	else if(Application.loadedLevelName == "Level10")
	{
		
		GameObject.Find("GroundBug1").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("GroundBug6").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("GroundBug4").GetComponent<GroundDragonIdle1>().enabled = false;
		GameObject.Find("chaosDragon2").GetComponent<ChaosDragon2>().enabled = false;
		GameObject.Find("chaosDragon").GetComponent<ChaosDragon1>().enabled = false;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = false;
	}
	
	GameObject.Find("Admob").GetComponent<admobdemo>().ShowInterstitial();
   
    }
    
    /// <summary>
    /// Clears the pause flags and plays the click sound when FX is 1 in PlayerPrefs. It leaves
    /// Time.timeScale alone; resme is what sets it back to 1.
    /// </summary>
    public void pause_game()
    {
    	if(PlayerPrefs.GetInt("FX")==1){GetComponent<AudioSource>().PlayOneShot(btnaudio);}
		
        // Clearing gameover lets enemy scripts act again, and setting resume shows the pause
        // button again in OnGUI.
        gameover = false;
        resume = true;
        pause = false;
    }

    public void retrygame()
    {
    	if(PlayerPrefs.GetInt("FX")==1){GetComponent<AudioSource>().PlayOneShot(btnaudio);}
		
    	// Shows the device's large loading spinner while the same scene index is loaded again,
    	// which reruns Awake and Start and so resets every flag.
    	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
		
        Application.LoadLevel(Application.loadedLevel);
		
    }
	
    public void homegame()
    {
    	if(PlayerPrefs.GetInt("FX")==1){GetComponent<AudioSource>().PlayOneShot(btnaudio);}
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
		
    
	MenuScript.gamestart = false;

        Application.LoadLevel("Newmenu");
    }

    /// <summary>
    /// Reverse of pap: re-enables the same per-scene scripts, hides the pause menu, shows torrenix
    /// again and sets the time scale back to 1. These lists must stay in step with pap, or a script
    /// disabled there stays off after resuming.
    /// </summary>
    public void resme()
    {
		

	if(Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level2")
	{
		Debug.Log("ads");
		GameObject.Find("blackDragon 1").GetComponent<FlyingDragonAttack1>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}

	else if(Application.loadedLevelName == "Level3")
	{
		
		GameObject.Find("predator2").GetComponent<PredatorEnemy2>().enabled = true;
		GameObject.Find("predator1").GetComponent<PredatorEnemy1Attack>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}

	else if(Application.loadedLevelName == "Level4")
	{
		
		GameObject.Find("blackDragon").GetComponent<FlyingDragonAttack1>().enabled = true;
		GameObject.Find("GroundBug1").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}

	else if(Application.loadedLevelName == "Level5")
	{
		
		GameObject.Find("predator2").GetComponent<PredatorFighting2>().enabled = true;
		GameObject.Find("predator1").GetComponent<PredatorFighting1>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}
	else if(Application.loadedLevelName == "Level6")
	{
		
		GameObject.Find("blackDragon 1").GetComponent<FlyingDragonAttack1>().enabled = true;
		GameObject.Find("blackDragon2").GetComponent<FlyingDragonAttack2>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}
	else if(Application.loadedLevelName == "Level7")
	{
		
		GameObject.Find("DragonBug1").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug2").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug3").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug4").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug5").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}
	
	else if(Application.loadedLevelName == "Level8")
	{
		
		GameObject.Find("DragonBug1").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug2").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug3").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug4").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug5").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug6").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("DragonBug7").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}
	else if(Application.loadedLevelName == "Level9")
	{
		
		GameObject.Find("GroundBug1").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("GroundBug3").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("GroundBug4").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("GroundBug5").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("chaosDragon").GetComponent<ChaosDragon1>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}
	
	else if(Application.loadedLevelName == "Level10")
	{
		
		GameObject.Find("GroundBug1").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("GroundBug6").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("GroundBug4").GetComponent<GroundDragonIdle1>().enabled = true;
		GameObject.Find("chaosDragon2").GetComponent<ChaosDragon2>().enabled = true;
		GameObject.Find("chaosDragon").GetComponent<ChaosDragon1>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled = true;
	}
	pausegame.SetActive(false);
    torrenix.SetActive(true);
	Time.timeScale = 1.0f;
    }

    void OnGUI()
    {
    	// Calculate the scale 
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		
		// Cache the current GUI matrix since we're going to make changes to it.
		var svMat = GUI.matrix;
		
		// Translate the GUI matrix with the scale difference.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        // Start panel: the start button clears start and gameover, which lets the enemies act and
        // switches drawing to the in-play branch on the next pass.
        if (start)
        {

		
        	if(hintbg != null)
				GUI.DrawTexture(new Rect(originalWidth / 2  - 290, originalHeight / 2 + 200, 550, 160), hintbg);
			
					GUI.Label(new Rect(originalWidth / 2 - 350, originalHeight / 2 + 200, 700, 100), hint, textstyle);
					GUI.Label(new Rect(originalWidth / 2 - 350, originalHeight / 2 + 260, 700, 100), headhint, textstyle);       
 
			
            if (GUI.Button(new Rect(originalWidth / 2 - 100, originalHeight / 2 + 110, 200, 90), string.Empty, startstyle))
            {
                start = false;
                gameover = false;
            }
        }

        if (!start)
        {
        	
            // The pause button shows only while play is running. It hides once paused (resume
            // false) or after either result. Pressing it freezes time, sets gameover so enemies
            // halt, and flips the flags that pause_game later clears.
            if (resume && !missionfailed && !missionsuccess)
            {
                if (GUI.Button(new Rect(originalWidth - 150, 140, 100, 100), pausetext))
                {
				if(PlayerPrefs.GetInt("FX")==1){GetComponent<AudioSource>().PlayOneShot(btnaudio);}					
                    
                    gameover = true;
                    Time.timeScale = 0.0f;
                    resume = false;
                    pause = true;
                }
            }
            
            // Success panel, drawn on every pass while missionsuccess is set. When MyData.adNum is
            // 1, 2 or 3, the SDK interstitial is requested once, guarded by isShowAd.
            if(missionsuccess)
            {
            	
            	if(MyData.adNum == 1 || MyData.adNum == 2 || MyData.adNum == 3)
	    		{
	    		if(isShowAd){
	    			isShowAd= false;
	    		SDKManager.ShowInterstitialAd();
	    		}
	    		
	    		}
	    		gameover = true;
	    		if(adstatus){adstatus = false;}	    			
                GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bg);
                
               
                
                if (completedtext != null)
				GUI.DrawTexture(new Rect(originalWidth / 2  - 828 / 2, originalHeight / 2 -230, 828, 500), completedtext);
	
				// Next is offered only for build indexes below 11. It loads the next index, except
				// that a scene named Level12 goes back to Level1.
				if(Application.loadedLevel < 11)
				if (GUI.Button((new Rect(originalWidth / 2 - 100, originalHeight / 2 - 70, 200, 76)), string.Empty, nextstyle))
                {
				if(Application.loadedLevelName == "Level12")
				{
					Application.LoadLevel("Level1");
				}
				else{
                    Application.LoadLevel(Application.loadedLevel + 1);
				}
				}                 
               
                if (GUI.Button(new Rect(originalWidth / 2 - 100, originalHeight / 2 + 30, 200, 76), string.Empty, retrystyle))
                {
                if(PlayerPrefs.GetInt("FX")==1){GetComponent<AudioSource>().PlayOneShot(btnaudio);} 
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        		Handheld.StartActivityIndicator();
				
                    Application.LoadLevel(Application.loadedLevel);
                }                
                 
                if (GUI.Button(new Rect(originalWidth / 2 - 100, originalHeight / 2 + 130, 200, 76), string.Empty, homestyle))
                {
                if(PlayerPrefs.GetInt("FX")==1){GetComponent<AudioSource>().PlayOneShot(btnaudio);}    
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        		Handheld.StartActivityIndicator();
				
                    MenuScript.gamestart = false;
                    Application.LoadLevel("Newmenu");
                }
				
				// Counts success-panel passes so the Admob interstitial is requested on only the
				// first two, in addition to the once-only SDK ad above.
				successguicount = successguicount + 1;
					
				if(successguicount == 1 || successguicount == 2)
				{
					GameObject.Find("Admob").GetComponent<admobdemo>().ShowInterstitial();
				}
				
				GUI.DrawTexture(new Rect(originalWidth/2-340, originalHeight/2-350, 666, 250), winReway);
				// The reward is granted once per scene instance and written straight to
				// PlayerPrefs, e.g. a count of 100 becomes 120. isReward resets on reload, so each
				// completed attempt adds 20.
				if(isReward){
				isReward = false;
				MyData.playergoldCount +=20;
				PlayerPrefs.SetInt("playergoldCount", MyData.playergoldCount);
				}
            }  
            // Failure panel, with the same ad rule as success: at most one SDK interstitial per
            // scene load when adNum is 1, 2 or 3.
            if (missionfailed)
            {
            	
            	if(MyData.adNum == 1 || MyData.adNum == 2 || MyData.adNum == 3)
	    		{
	    		if(isShowAd){
	    			isShowAd= false;
	    			SDKManager.ShowInterstitialAd();
	    			print("策略一 二 三 游戏失败弹出");
	    			}
	    		
	    		}
	    		gameover = true;
	    		if(adstatus){adstatus = false;};
	    		 
                GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bg);
                
                
               
                
              if (failedtext != null)
				GUI.DrawTexture(new Rect(originalWidth / 2  - 828 / 2, originalHeight / 2 -230, 828, 500), failedtext);
	
				
                if (GUI.Button((new Rect(originalWidth / 2 - 80, originalHeight / 2 - 50, 220, 85)), string.Empty, retrystyle))
                {
                if(PlayerPrefs.GetInt("FX")==1){GetComponent<AudioSource>().PlayOneShot(btnaudio);} 
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        		Handheld.StartActivityIndicator();
				
                    Application.LoadLevel(Application.loadedLevel);
                }
				
				// The ad button shows only for adNum 2 or 3 and while AddGold500Count is under 5.
				// It calls ShowAd with 2 on the current Android activity through the Java bridge;
				// any exception from that call is caught and logged, so the GUI pass continues.
				if(MyData.adNum == 2 || MyData.adNum == 3)
				{
					if(MyData.AddGold500Count<5)
					if (GUI.Button((new Rect(originalWidth/2 +270, originalHeight/2 - 330, 220, 90)), string.Empty, AdButtonStyle))
					{
						try{
							//调用广告  case 2  量变到质变
							using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
							{
							using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))//获取Activity
							{
							jo.Call("ShowAd",2);
							}
							}
						}catch(Exception e)
						{
							print("Unity调用安卓异常："+ e.Message);
						}
		            	
						print("广告按钮");
													
					}
				}                      
                
                 
                
                if (GUI.Button(new Rect(originalWidth / 2 - 80, originalHeight / 2 + 80, 220, 85), string.Empty, homestyle))
                {
                if(PlayerPrefs.GetInt("FX")==1){GetComponent<AudioSource>().PlayOneShot(btnaudio);} 
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        		Handheld.StartActivityIndicator();
				
                    MenuScript.gamestart = false;
                    Application.LoadLevel("Newmenu");
                }
				
            }  
			
			
			// Runs on every in-play pass, so only the first two passes after start request the
			// Admob interstitial.
			guicount = guicount + 1;
					
			if(guicount == 1 || guicount == 2)
				{
					GameObject.Find("Admob").GetComponent<admobdemo>().ShowInterstitial();
				}
				
        }
		
		// Restore the GUI matrix so we don't affect any other part of the program.
		GUI.matrix = svMat;
    }
	
	/// <summary>
	/// Records progress forward only: with level 4 and a saved 3, LastLevel becomes 4; replaying
	/// level 2 with a saved 5 leaves it at 5.
	/// </summary>
	public void CheckLevel()
    {
        if (level > savedlevel)
        {
            PlayerPrefs.SetInt("LastLevel", level);
        }
    }
}
