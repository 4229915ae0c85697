/*
 * Sets up the shop and sign-in scene. Awake uses MyData.uiTypeNum to show either the shop with the
 * gun models (value 0) or the sign-in panel. Start plays or pauses music and schedules
 * interstitial ads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//场景UI的控制
public class SceneUIControl : MonoBehaviour
{
    //单例
    public static SceneUIControl _instance;
    
    //返回主场景的提示面板
    public GameObject returnMainScenePanel;
    //商店面板
    public GameObject shop_Panel;
    //签到的面板
    public GameObject signin_Panel;
    
    //枪展示模型父物体
    public GameObject guns;
    
    public AudioSource audioSource;
    private void Awake()
    {
        _instance = this;
        if (MyData.uiTypeNum == 0)
        {
            shop_Panel.SetActive(true);
            guns.SetActive(true);
            signin_Panel.SetActive(false);
        }
        else
        {
            shop_Panel.SetActive(false);
            guns.SetActive(false);
            signin_Panel.SetActive(true);
        }
    }

    void Start()
    {
        // Ad numbers 1 to 3 get an interstitial on entry. Only number 3 gets a second one after
        // sixty seconds through Invoke, and that call is dropped if this object is destroyed
        // first.
        if (MyData.adNum == 1|| MyData.adNum ==2 || MyData.adNum ==3)
        {
            SDKManager.ShowInterstitialAd();
        }
        // A stored Music value of 2 keeps the audio paused, and any other value plays it.
        if (PlayerPrefs.GetInt("Music") == 2)
        {
            audioSource.Pause();
        }
        else
        {
            audioSource.Play();
        }
        Invoke("StayOneMinuteShowAd", 60);
    }

    private void StayOneMinuteShowAd()
    {
        if (MyData.adNum == 3)
        {
            SDKManager.ShowInterstitialAd();
        }
    }

    //点击回主场景按钮的回调
    public void OnReturnMainSceneButton()
    {
        SDKManager._instance.CreateReturnNewMenuPanel();
    }

    
}
