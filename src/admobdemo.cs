/*
 * Sets up the scene's weapon and hand skin from the indices stored in MyData when the object
 * wakes, then schedules a single check, one minute after Start, that may show an interstitial ad
 * through SDKManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class admobdemo : MonoBehaviour
{
    public Transform box001;
    public Transform newBos001;
    public Transform hand, newHand;

    void Awake()
    {
        //设置武器
        if (MyData.selectWeaponIndex == 0)
        {
            box001.root.gameObject.SetActive(true);
            newBos001.root.gameObject.SetActive(false);
        }
        else
        {
            box001.root.gameObject.SetActive(false);
            newBos001.root.gameObject.SetActive(true);
            // Weapon indices from 1 up map to children of newBos001 shifted down by one, so index
            // 2 activates child 1; GetChild throws if the index is past the last child.
            newBos001.GetChild(MyData.selectWeaponIndex - 1).gameObject.SetActive(true);
        }

        //設置皮肤
        if (MyData.selectSkinIndex == 0)
        {
            // Both branches build the same path pattern: index 0 loads "Texture/a0" and index 3
            // loads "Texture/a3", and the texture goes to both hand renderers.
            Texture t1 = Resources.Load<Texture>("Texture/a0");
            print(t1.name);
            hand.GetComponent<SkinnedMeshRenderer>().material.mainTexture = t1;
            newHand.GetComponent<SkinnedMeshRenderer>().material.mainTexture = t1;
        }
        else
        {
            Texture t1 = Resources.Load<Texture>("Texture/a" + MyData.selectSkinIndex);
            print(t1.name);
            hand.GetComponent<SkinnedMeshRenderer>().material.mainTexture = t1;
            newHand.GetComponent<SkinnedMeshRenderer>().material.mainTexture = t1;
        }
    }

    void Start()
    {
        // Invoke runs only once, so the ad shows only if MyData.adNum equals 3 at the 60-second
        // mark.
        Invoke("StayOneMinuteShowAd", 60);
    }
    void StayOneMinuteShowAd()
    {
        if (MyData.adNum == 3)
        {
            SDKManager.ShowInterstitialAd();
        }
    }
    public void ShowInterstitial()
    {
    }
    void onInterstitialEvent(string eventName, string msg)
    {
    }
    void onBannerEvent(string eventName, string msg)
    {
    }
    void onRewardedVideoEvent(string eventName, string msg)
    {
    }
}
