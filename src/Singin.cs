/*
 * Runs a daily sign-in panel: it shows the gold total, marks which day items are claimed and which
 * is today, and pays the gold printed on today's item, or double that after a rewarded ad. State
 * lives in MyData statics (signinDay, isSigninDay, playergoldCount, adNum), and gold and the
 * signed flag are saved to PlayerPrefs on payment. The double option is offered only when adNum is
 * 2 or 3 and today is unsigned; OnDoubleSigninButton requests the ad and DoubleAward pays.
 */
using UnityEngine;
using UnityEngine.UI;

public class Singin : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened panel.
    /// </summary>
    public static Singin _instance;
    public Transform items;
    public Text goldText;
    public Button signinButton;
    public Button doubleSigninButton;

    void Awake()
    {
        _instance = this;
    }
    private Transform dayItem;

    // Use this for initialization
    void Start()
    {
        goldText.text = MyData.playergoldCount.ToString();

        SetInitCurrentDay();

        // isSigninDay is an int flag, and Convert.ToBoolean treats any nonzero value as signed.
        if ((MyData.adNum == 2 || MyData.adNum == 3) && !System.Convert.ToBoolean(MyData.isSigninDay))
        {
            doubleSigninButton.gameObject.SetActive(true);
        }
        else
        {
            doubleSigninButton.gameObject.SetActive(false);
            // With the double button hidden, the single button moves to x = 0 within its parent.
            signinButton.transform.localPosition = new Vector3(0, signinButton.transform.localPosition.y, signinButton.transform.localPosition.z);
        }
    }

    void SetInitCurrentDay()
    {
        if (System.Convert.ToBoolean(MyData.isSigninDay))
        {
            signinButton.interactable = false;
        }

        for (int i = 0; i < items.childCount; i++)
        {
            if (System.Convert.ToBoolean(MyData.isSigninDay))
            {
                // Children are indexed from 0, so signinDay is the index of today's item.
                if (i == MyData.signinDay)
                {
                    items.GetChild(i).Find("CurrentDay_Img").gameObject.SetActive(true);
                }

                // Claimed marks cover days before today, plus today once signed: with signinDay 2,
                // signed marks items 0 to 2 and unsigned marks 0 and 1.
                if (i <= MyData.signinDay)
                {
                    items.GetChild(i).Find("PaymentInKind_Img").gameObject.SetActive(true);
                }
            }
            else
            {

                if (i == MyData.signinDay)
                {
                    items.GetChild(i).Find("CurrentDay_Img").gameObject.SetActive(true);
                }

                if (i < MyData.signinDay)
                {
                    items.GetChild(i).Find("PaymentInKind_Img").gameObject.SetActive(true);
                }
            }
        }
    }

    public void OnSigninButton()
    {
        dayItem = items.GetChild(MyData.signinDay);

        dayItem.Find("PaymentInKind_Img").gameObject.SetActive(true);

        string priceText = dayItem.Find("price_Label").GetComponent<Text>().text;
        // Drops the label's first character and parses the rest as the amount, so one symbol
        // followed by 50 gives 50. A non-numeric rest throws FormatException and an empty label
        // throws ArgumentOutOfRangeException, both before any gold changes.
        int value = int.Parse(priceText.Substring(1, priceText.Length - 1));

        MyData.playergoldCount += value;

        PlayerPrefs.SetInt("playergoldCount", MyData.playergoldCount);

        goldText.text = MyData.playergoldCount.ToString();

        signinButton.interactable = false;

        // Persisting the flag makes SetInitCurrentDay disable the button on the next load.
        MyData.isSigninDay = 1;

        PlayerPrefs.SetInt("isSigninDay", MyData.isSigninDay);

        if (doubleSigninButton.gameObject.activeInHierarchy)
        {
            doubleSigninButton.gameObject.SetActive(false);
            signinButton.transform.localPosition = new Vector3(0, signinButton.transform.localPosition.y, signinButton.transform.localPosition.z);
        }

        Object msgTips = Resources.Load("MsgShow_Frame");

        // Parented to this panel's parent and centred; the cast requires the loaded resource to be
        // a GameObject prefab.
        GameObject msgPanel = (GameObject)Instantiate(msgTips, this.transform.parent);

        msgPanel.name = msgTips.name;

        msgPanel.transform.Find("MsgLabel").GetComponent<Text>().text = "签到成功";

        msgPanel.transform.localPosition = Vector3.zero;

        // Removes the popup after 2.5 seconds.
        Destroy(msgPanel, 2.5f);
        return;
    }

    /// <summary>
    /// Asks the Android activity to show an ad with argument 3. This method grants nothing;
    /// DoubleAward applies the reward. On failure the exception is only logged.
    /// </summary>
    public void OnDoubleSigninButton()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowAd", 3);
                }
            }
        }
        catch (System.Exception e)
        {
            print("Unity调用安卓异常：" + e.Message);
        }
    }

    public void DoubleAward()
    {
        // Pays like OnSigninButton but doubles the amount, so a price of 50 adds 100.
        dayItem = items.GetChild(MyData.signinDay);

        dayItem.Find("PaymentInKind_Img").gameObject.SetActive(true);

        string priceText = dayItem.Find("price_Label").GetComponent<Text>().text;
        int value = int.Parse(priceText.Substring(1, priceText.Length - 1));

        MyData.playergoldCount += value * 2;

        PlayerPrefs.SetInt("playergoldCount", MyData.playergoldCount);

        goldText.text = MyData.playergoldCount.ToString();

        signinButton.interactable = false;

        MyData.isSigninDay = 1;

        PlayerPrefs.SetInt("isSigninDay", MyData.isSigninDay);

        // Hides the double button and centres the single one, as on a normal sign-in.
        if (doubleSigninButton.gameObject.activeInHierarchy)
        {
            doubleSigninButton.gameObject.SetActive(false);
            signinButton.transform.localPosition = new Vector3(0, signinButton.transform.localPosition.y, signinButton.transform.localPosition.z);
        }

        Object msgTips = Resources.Load("MsgShow_Frame");

        GameObject msgPanel = (GameObject)Instantiate(msgTips, this.transform.parent);

        msgPanel.name = msgTips.name;

        msgPanel.transform.Find("MsgLabel").GetComponent<Text>().text = "双倍签到成功";

        msgPanel.transform.localPosition = Vector3.zero;

        Destroy(msgPanel, 2.5f);
        return;
    }
}
