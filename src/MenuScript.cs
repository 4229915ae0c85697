using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The main menu, where the game starts: the gold, the gold ad button, and the ways to the level
/// select, the shop, the daily sign-in and the sound switches.
/// </summary>
public class MenuScript : MonoBehaviour
{
    public static MenuScript _instance;

    // Set when the player starts; GUI_Controller clears it on the way home.
    public static bool gamestart;

    //金币广告按钮
    public GameObject adButton;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        SDKManager._instance.UpdateMoneyUI();
    }

    /// <summary>
    /// The ad mode has arrived: the gold ad button shows in modes 2 and 3 while today's five gold
    /// grants are not used up, as AdButtonManager decides at its start.
    /// </summary>
    public void SetStartAdButtonActivity()
    {
        adButton.SetActive((MyData.adNum == 2 || MyData.adNum == 3) && MyData.AddGold500Count < 5);
    }

    public void OnStartButton()
    {
        gamestart = true;
        SceneManager.LoadScene("SelectLevel");
    }

    // uiTypeNum 0 opens NewUIPanel on the shop, 1 on the sign-in.
    public void OnShopButton()
    {
        MyData.uiTypeNum = 0;
        SceneManager.LoadScene("NewUIPanel");
    }

    public void OnSigninButton()
    {
        MyData.uiTypeNum = 1;
        SceneManager.LoadScene("NewUIPanel");
    }

    // Music is on at 1 (or a missing key) and off at 2.
    public void OnMusicButton()
    {
        PlayerPrefs.SetInt("Music", PlayerPrefs.GetInt("Music") == 2 ? 1 : 2);
    }

    // Sound effects are on at 1 and off at 0 (or a missing key).
    public void OnFXButton()
    {
        PlayerPrefs.SetInt("FX", PlayerPrefs.GetInt("FX") == 1 ? 0 : 1);
    }
}
