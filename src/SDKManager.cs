/*
 * Connects the game to its Android activity and keeps MyData stored in PlayerPrefs. Awake loads or
 * seeds storage, moves the daily sign-in streak and the daily ad-reward count forward when the
 * calendar day changes, then asks the activity for the ad number. SetAdNum takes that number as
 * text. Reward handlers such as AddMoney500 and DoubleSigninCall take a string argument, write
 * changes straight to PlayerPrefs and refresh the gold labels in the active scene. Escape quits
 * from the menu scene and toggles a return prompt elsewhere.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Awake sets this so other scripts can reach the manager, and a later SDKManager would replace
    /// it.
    /// </summary>
    public static SDKManager _instance;

    /// <summary>
    /// Cached return prompt: it stays null until first created, and after that it is toggled
    /// instead of loaded again.
    /// </summary>
    private GameObject returnNewMenuPanel;
    void Awake()
    {
        _instance = this;
        // The gold key alone decides whether this is a first launch, because the else branch
        // writes all nine keys together.
        if (PlayerPrefs.HasKey("playergoldCount")) //如果你有存储过你的数据
        {
            SetDatainit();
        }
        else //你没有存储的数据，那初始化数据并保存
        {
            print("没有存储数据");
            // Seeding also stores MyData's default day string, so the day check below sees many
            // days passed and resets the streak and reward count.
            PlayerPrefs.SetInt("playergoldCount", MyData.playergoldCount);
            PlayerPrefs.SetString("weapoStr", MyData.weapoStr);
            PlayerPrefs.SetString("SkinStr", MyData.SkinStr);
            PlayerPrefs.SetInt("selectWeaponIndex", MyData.selectWeaponIndex);
            PlayerPrefs.SetInt("selectSkinIndex", MyData.selectSkinIndex);
            PlayerPrefs.SetInt("signinDay", MyData.signinDay);
            PlayerPrefs.SetInt("isSigninDay", MyData.isSigninDay);
            PlayerPrefs.SetString("dayStr", MyData.dayStr);
            PlayerPrefs.SetInt("AddGold500Count", MyData.AddGold500Count);
        }
        // Builds today as year-month-day without zero padding, in the same shape as MyData.dayStr.
        // Both strings parse to midnight, so subtracting them gives whole days.
        String today = string.Format("{0}-{1}-{2}",System.DateTime.Now.Year,System.DateTime.Now.Month,System.DateTime.Now.Day);
        System.DateTime oldTime = System.Convert.ToDateTime(MyData.dayStr);
        System.DateTime newtime = System.Convert.ToDateTime(today);
        // A stored day one calendar day before today gives 1. The same day gives 0, and nothing
        // below runs, so a second launch in one day changes neither streak nor reward count.
        int daysPassed = (newtime - oldTime).Days;
        //大于0一定是新的一天
        if (daysPassed > 0)
        {
            MyData.dayStr = today;
            PlayerPrefs.SetString("dayStr", MyData.dayStr);
                
             //如果大于6天就重新计算
            if (MyData.signinDay >= 6)
            {
                MyData.signinDay = 0;
                MyData.isSigninDay = 0;
                PlayerPrefs.SetInt("isSigninDay", MyData.isSigninDay);
            }
            //1天  并上次确认签到过
            else if(daysPassed==1&&System.Convert.ToBoolean(MyData.isSigninDay))
            {
                MyData.signinDay++;
                MyData.isSigninDay = 0;
                PlayerPrefs.SetInt("isSigninDay", MyData.isSigninDay);
             }
            //其他情况都直接从第0天开始
            else
            {
                MyData.signinDay = 0;
                MyData.isSigninDay = 0;
                PlayerPrefs.SetInt("isSigninDay", MyData.isSigninDay);
            }
            PlayerPrefs.SetInt("signinDay", MyData.signinDay);
            
            // The limit of five 500-gold rewards starts over each new day.
            MyData.AddGold500Count = 0;
            PlayerPrefs.SetInt("AddGold500Count", MyData.AddGold500Count);
            
            print("又是新的一天");
        }
        try
        {
            // Asks the current Unity Android activity to run GetAdNum. Off Android, or on a Java
            // failure, the exception is only printed and Awake ends normally.
            using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject AndroidActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    AndroidActivity.Call("GetAdNum");
                }
            }
        }
        catch (System.Exception e)
        {
            print("Unity调用安卓异常：" + e.Message);
        }
        
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            String sceneName = SceneManager.GetActiveScene().name;
            // In the menu scene Escape quits through the activity, then requests an interstitial
            // for ad numbers 1 to 3. In any other scene it shows or hides the return prompt.
            if (sceneName.Equals("Newmenu"))
            {
                QuitGame();
                print(MyData.adNum);
                if (MyData.adNum == 1|| MyData.adNum ==2 || MyData.adNum ==3)
                {
                    ShowInterstitialAd();
                }
            }
            else
            {
                CreateReturnNewMenuPanel();
            }
        }
    }

    public void CreateReturnNewMenuPanel()
    {
        // The prompt is placed under the object named Canvas, and without that object nothing
        // happens.
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas == null)
        {
            return;
        }
        Transform returnPanelParent = canvas.transform;
        
        if (returnNewMenuPanel != null)
        {
            if (returnNewMenuPanel.activeInHierarchy)
            {
                returnNewMenuPanel.SetActive(false);
            }
            else
            {
                returnNewMenuPanel.SetActive(true);
            }
        }
        else
        {
            // On first use the prefab is loaded from Resources and placed at the canvas's local
            // origin. It is renamed to the prefab's name, which drops Unity's Clone suffix.
            GameObject returnPanelPrefab = Resources.Load("ReturnNewMenu_Frame") as GameObject;
            returnNewMenuPanel = Instantiate(returnPanelPrefab,returnPanelParent);
            returnNewMenuPanel.name = returnPanelPrefab.name;
            returnNewMenuPanel.transform.localPosition = Vector3.zero;
        }
        
    }
    
    public void SetAdNum(String adNumStr)
    {
        // int.Parse throws on text that is not an integer, which leaves adNum unchanged and skips
        // the menu button update.
        MyData.adNum = int.Parse(adNumStr);
        print("UnityADNum:" + MyData.adNum);
        MenuScript._instance.SetStartAdButtonActivity();
    }


    /// <summary>
    /// Copies every stored value into MyData, using the same key names that Awake uses for seeding.
    /// </summary>
    private void SetDatainit()
    {
        //获取本地存储数据
        MyData.playergoldCount = PlayerPrefs.GetInt("playergoldCount");
        MyData.weapoStr = PlayerPrefs.GetString("weapoStr");
        MyData.SkinStr = PlayerPrefs.GetString("SkinStr");
        MyData.selectWeaponIndex = PlayerPrefs.GetInt("selectWeaponIndex");
        MyData.selectSkinIndex = PlayerPrefs.GetInt("selectSkinIndex");
        MyData.signinDay = PlayerPrefs.GetInt("signinDay");
        MyData.isSigninDay = PlayerPrefs.GetInt("isSigninDay");
        MyData.dayStr = PlayerPrefs.GetString("dayStr");
        MyData.AddGold500Count = PlayerPrefs.GetInt("AddGold500Count");

    }
    
     public void OnAdButton()
     {
         try
         {
             using (AndroidJavaClass cs = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
             {
                 using (AndroidJavaObject AndroidActivity = cs.GetStatic<AndroidJavaObject>("currentActivity"))
                 {
                     // Calls the activity's ShowAd with 2, while ShowInterstitialAd passes 1.
                     AndroidActivity.Call("ShowAd", 2);
                 }
             }
         }
         catch (System.Exception e)
         {
             print("Unity调用安卓异常：" + e.Message);
         }
     }
     
     public void AddMoney500(String str)
     {
         // At most five rewards a day. For example, a count of 4 becomes 5, gold rises by 500,
         // both are saved at once and the ad button is hidden; later calls return before changing
         // anything. The string argument is not used.
         if (MyData.AddGold500Count >=5)
         {
             return;
         }
         MyData.AddGold500Count++;
         PlayerPrefs.SetInt("AddGold500Count", MyData.AddGold500Count);
         MyData.playergoldCount += 500;
         PlayerPrefs.SetInt("playergoldCount", MyData.playergoldCount);
         UpdateMoneyUI();
         print("获得金币500---点击：" + MyData.AddGold500Count + "次");
         if (MyData.AddGold500Count == 5)
         {
             AdButtonManager._instance.ConcealAdButton();
         }
     }

     public void UpdateMoneyUI()
     {
         // Only the Newmenu and NewUIPanel scenes have gold labels. In NewUIPanel only the shop or
         // sign-in panel that is active gets the new amount.
         String sceneName = SceneManager.GetActiveScene().name;
         if (sceneName.Equals("Newmenu"))
         {
             Transform canvasParent = GameObject.Find("Canvas").transform;
             if (canvasParent.Find("GoldImage").Find("GoldCountLabel") != null)
             {
                 canvasParent.Find("GoldImage").Find("GoldCountLabel").GetComponent<Text>().text =
                     MyData.playergoldCount.ToString();
             }
             else
             {
                 print("不是菜单界面");
             }
         }

         if (sceneName.Equals("NewUIPanel"))
         {
             Transform canvasParent = GameObject.Find("Canvas").transform;
             if (canvasParent.Find("Shop_Panel").gameObject.activeInHierarchy)
             {
                 canvasParent.Find("Shop_Panel").Find("TopUI").Find("GoldBgImage").Find("GoldCountText").GetComponent<Text>().text =
                     MyData.playergoldCount.ToString();
             }
             if (canvasParent.Find("SigninPanel").gameObject.activeInHierarchy)
             {
                 canvasParent.Find("SigninPanel").Find("GoldImg").Find("GoldLabel").GetComponent<Text>().text =
                     MyData.playergoldCount.ToString();
             }
         }
     }
     /// <summary>
     /// Static, so scenes can request an interstitial without the instance, but it still needs the
     /// Android activity.
     /// </summary>
     public static void ShowInterstitialAd()
     {
         try
         {
             using (AndroidJavaClass cs = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
             {
                 using (AndroidJavaObject AndroidActivity = cs.GetStatic<AndroidJavaObject>("currentActivity"))
                 {
                     AndroidActivity.Call("ShowAd", 1);
                 }
             }
         }
         catch (System.Exception e)
         {
             print("Unity调用安卓异常：" + e.Message);
         }
     }

     public void QuitGame()
     {
         try
         {
             using (AndroidJavaClass cs = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
             {
                 using (AndroidJavaObject AndroidActivity = cs.GetStatic<AndroidJavaObject>("currentActivity"))
                 {
                     AndroidActivity.Call("QuitApp");
                 }
             }
         }
         catch (System.Exception e)
         {
             print("Unity调用安卓异常：" + e.Message);
         }
     }
     
     /// <summary>
     /// Passes the call on to the sign-in script's DoubleAward, and the string argument is not
     /// used.
     /// </summary>
     public void DoubleSigninCall(String str)
     {
         Singin._instance.DoubleAward();
     }

}
