using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectLevelScript : MonoBehaviour
{

    public Vector3 scale;
    public float originalWidth = 1024;
    public float originalHeight = 768;
    public AudioClip btnaudio;
    public Material cloudysky;
    public Material redsky;
    public Texture[] levelno;
    public Transform camerapoint1;
    public Transform camerapoint2;
    public Transform camerapoint3;
    public Transform camerapoint4;
    public Transform camerapoint5;
    public GameObject idle1;
    public GameObject attackdragon1;
    public GameObject attackdragon2;
    public GameObject flyingdragon1;
    public GameObject flyingdragon2;
    public GameObject groundbug1;
    public GameObject chaosdragon1;
    public GameObject chaosdragon2;
    GameObject idledestroy1;
    GameObject attackdestroy1;
    GameObject attackdestroy2;
    GameObject flyingdestroy1;
    GameObject flyingdestroy2;
    GameObject grounddestroy1;
    GameObject grounddestroy2;
    GameObject grounddestroy3;
    GameObject chaosdestroy1;
    GameObject chaosdestroy2;
    Transform myTransform;
    public Transform[] waypoints;
    public static int no = 1;

    public Texture selectlevel;
    public GUIStyle nextstyle;
    public GUIStyle backstyle;
    public GUIStyle startstyle;
    public GUIStyle menustyle;
    public GUIStyle lockedstyle;
    public GUIStyle textstyle;
    public Texture bar;
    public ParticleSystem Spitfireground;
    public ParticleSystem Spitfire;
    public ParticleSystem Spitfireground1;
    public ParticleSystem Spitfire1;

    public int levels;

    void Start()
    {
        //加载插屏
        MyData.SelectPanelOpenCount++;
        if (MyData.adNum == 1 || MyData.adNum == 2)
        {
            if (MyData.SelectPanelOpenCount % 3 == 0)
            {
                SDKManager.ShowInterstitialAd();
            }
        }
        if (MyData.adNum == 3)
        {
            SDKManager.ShowInterstitialAd();
        }
        Invoke("StayOneMinuteShowAd", 60);
        myTransform = transform;
        no = 1;
        levels = PlayerPrefs.GetInt("LastLevel");
        if (levels == 0)
        {
            levels = 2;
        }
        if (no == 1)
        {
            idledestroy1 = Instantiate(idle1, waypoints[0].position, Quaternion.identity);
        }
    }

    void OnGUI()
    {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        GUI.DrawTexture(new Rect(0, 60, 413, 117), selectlevel);

        if (no == 1)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 2)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 3)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 4)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 5)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 6)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 7)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 8)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 9)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }
        if (no == 10)
        {
            GUI.DrawTexture(new Rect(300, 67, 100, 100), levelno[no - 1]);
        }

        // **********  next level selection *******
        if (no < 10 &&
        GUI.Button(new Rect(originalWidth - 150,
                   originalHeight / 2 - 150, 120, 300), string.Empty, nextstyle)
        )
        {
            if (PlayerPrefs.GetInt("FX") == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(btnaudio);
            }
            if (no < 10)
            {
                no = no + 1;

                if (no == 2)
                {
                    RenderSettings.skybox = redsky;
                    RenderSettings.fog = true;
                    RenderSettings.fogColor = new Color(0.486f, 0.125f, 0.02f, 1);
                    RenderSettings.ambientLight = new Color(0.545f, 0.357f, 0.286f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint5.position;
                    myTransform.rotation = camerapoint5.rotation;
                    Destroy(idledestroy1);
                    flyingdestroy1 = Instantiate(flyingdragon1, waypoints[13].position, Quaternion.identity);
                }
                if (no == 3)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    myTransform.position = camerapoint1.position;
                    myTransform.rotation = camerapoint1.rotation;
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    Destroy(flyingdestroy1);
                    attackdestroy1 = Instantiate(attackdragon1, waypoints[1].position, Quaternion.identity);
                }
                if (no == 4)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint2.position;
                    myTransform.rotation = Quaternion.Euler(camerapoint2.rotation.eulerAngles.x, 132f, camerapoint2.rotation.eulerAngles.z);
                    Destroy(attackdestroy1);
                    flyingdestroy1 = Instantiate(flyingdragon1, waypoints[3].position, Quaternion.identity);
                    grounddestroy1 = Instantiate(groundbug1, waypoints[5].position, waypoints[6].rotation);
                }
                if (no == 5)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    myTransform.position = camerapoint1.position;
                    myTransform.rotation = camerapoint1.rotation;
                    Destroy(flyingdestroy1);
                    Destroy(grounddestroy1);
                    attackdestroy1 = Instantiate(attackdragon1, waypoints[1].position, Quaternion.identity);
                    attackdestroy2 = Instantiate(attackdragon2, waypoints[2].position, Quaternion.identity);
                }
                if (no == 6)
                {
                    RenderSettings.skybox = redsky;
                    RenderSettings.fog = true;
                    RenderSettings.fogColor = new Color(0.486f, 0.125f, 0.02f, 1);
                    RenderSettings.ambientLight = new Color(0.545f, 0.357f, 0.286f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint5.position;
                    myTransform.rotation = camerapoint5.rotation;
                    Destroy(attackdestroy1);
                    Destroy(attackdestroy2);
                    flyingdestroy1 = Instantiate(flyingdragon1, waypoints[13].position, Quaternion.identity);
                    flyingdestroy2 = Instantiate(flyingdragon2, waypoints[14].position, Quaternion.identity);
                }
                if (no == 7)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    Destroy(flyingdestroy1);
                    Destroy(flyingdestroy2);
                    myTransform.position = camerapoint4.position;
                    myTransform.rotation = camerapoint4.rotation;
                    grounddestroy1 = Instantiate(groundbug1, waypoints[12].position, Quaternion.identity);
                    grounddestroy2 = Instantiate(groundbug1, waypoints[6].position, waypoints[6].rotation);
                }
                if (no == 8)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    Destroy(grounddestroy1);
                    Destroy(grounddestroy2);
                    grounddestroy1 = Instantiate(groundbug1, waypoints[12].position, Quaternion.identity);
                    grounddestroy2 = Instantiate(groundbug1, waypoints[6].position, waypoints[6].rotation);
                    grounddestroy3 = Instantiate(groundbug1, waypoints[7].position, waypoints[7].rotation);
                }
                if (no == 9)
                {
                    RenderSettings.skybox = cloudysky;
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint3.position;
                    myTransform.rotation = camerapoint3.rotation;
                    Destroy(grounddestroy1);
                    Destroy(grounddestroy2);
                    Destroy(grounddestroy3);
                    chaosdestroy1 = Instantiate(chaosdragon1, waypoints[8].position, Quaternion.identity);
                }
                if (no == 10)
                {
                    RenderSettings.skybox = cloudysky;
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    Destroy(chaosdestroy1);
                    chaosdestroy1 = Instantiate(chaosdragon1, waypoints[8].position, Quaternion.identity);
                    grounddestroy1 = Instantiate(groundbug1, waypoints[11].position, waypoints[11].rotation);
                    grounddestroy2 = Instantiate(groundbug1, waypoints[10].position, waypoints[10].rotation);
                }
            }
        }
        //*********** back level selection



        if (no > 1 &&
        GUI.Button(new Rect(30, originalHeight / 2 - 150, 120, 300), string.Empty, backstyle)
        )
        {
            if (PlayerPrefs.GetInt("FX") == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(btnaudio);
            }
            if (no > 1)
            {
                no = no - 1;
                if (no == 1)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    myTransform.position = camerapoint1.position;
                    myTransform.rotation = camerapoint1.rotation;
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    Destroy(flyingdestroy1);
                    idledestroy1 = Instantiate(idle1, waypoints[0].position, Quaternion.identity);
                }
                if (no == 2)
                {
                    RenderSettings.skybox = redsky;
                    RenderSettings.fog = true;
                    RenderSettings.fogColor = new Color(0.486f, 0.125f, 0.02f, 1);
                    RenderSettings.ambientLight = new Color(0.545f, 0.357f, 0.286f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint5.position;
                    myTransform.rotation = camerapoint5.rotation;
                    Destroy(attackdestroy1);
                    flyingdestroy1 = Instantiate(flyingdragon1, waypoints[13].position, Quaternion.identity);
                }
                if (no == 3)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    myTransform.position = camerapoint1.position;
                    myTransform.rotation = camerapoint1.rotation;
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    Destroy(flyingdestroy1);
                    Destroy(grounddestroy1);
                    attackdestroy1 = Instantiate(attackdragon1, waypoints[1].position, Quaternion.identity);
                }
                if (no == 4)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint2.position;
                    myTransform.rotation = Quaternion.Euler(camerapoint2.rotation.eulerAngles.x, 132f, camerapoint2.rotation.eulerAngles.z);
                    Destroy(attackdestroy1);
                    Destroy(attackdestroy2);
                    flyingdestroy1 = Instantiate(flyingdragon1, waypoints[3].position, Quaternion.identity);
                    grounddestroy1 = Instantiate(groundbug1, waypoints[5].position, waypoints[6].rotation);
                }
                if (no == 5)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint1.position;
                    myTransform.rotation = camerapoint1.rotation;
                    Destroy(flyingdestroy1);
                    Destroy(flyingdestroy2);
                    attackdestroy1 = Instantiate(attackdragon1, waypoints[1].position, Quaternion.identity);
                    attackdestroy2 = Instantiate(attackdragon2, waypoints[2].position, Quaternion.identity);
                }
                if (no == 6)
                {
                    RenderSettings.skybox = redsky;
                    RenderSettings.fog = true;
                    RenderSettings.fogColor = new Color(0.486f, 0.125f, 0.02f, 1);
                    RenderSettings.ambientLight = new Color(0.545f, 0.357f, 0.286f, 1);
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint5.position;
                    myTransform.rotation = camerapoint5.rotation;
                    Destroy(grounddestroy1);
                    Destroy(grounddestroy2);
                    flyingdestroy1 = Instantiate(flyingdragon1, waypoints[13].position, Quaternion.identity);
                    flyingdestroy2 = Instantiate(flyingdragon2, waypoints[14].position, Quaternion.identity);
                }
                if (no == 7)
                {
                    RenderSettings.skybox = cloudysky;
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(0.639f, 0.667f, 0.686f, 1);
                    Destroy(grounddestroy1);
                    Destroy(grounddestroy2);
                    Destroy(grounddestroy3);
                    grounddestroy1 = Instantiate(groundbug1, waypoints[12].position, Quaternion.identity);
                    grounddestroy2 = Instantiate(groundbug1, waypoints[6].position, waypoints[6].rotation);
                }
                if (no == 8)
                {
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    myTransform.position = camerapoint4.position;
                    myTransform.rotation = camerapoint4.rotation;
                    Destroy(chaosdestroy1);
                    grounddestroy1 = Instantiate(groundbug1, waypoints[12].position, Quaternion.identity);
                    grounddestroy2 = Instantiate(groundbug1, waypoints[6].position, waypoints[6].rotation);
                    grounddestroy3 = Instantiate(groundbug1, waypoints[7].position, waypoints[7].rotation);
                }
                if (no == 9)
                {
                    Spitfireground1.Stop();
                    Spitfire1.Stop();
                    Spitfireground.Stop();
                    Spitfire.Stop();
                    Destroy(chaosdestroy1);
                    Destroy(grounddestroy1);
                    Destroy(grounddestroy2);
                    chaosdestroy1 = Instantiate(chaosdragon1, waypoints[8].position, Quaternion.identity);
                }
            }
        }
        //**********end back selection

        GUI.DrawTexture(new Rect(originalWidth / 2 - 360, originalHeight / 2 + 100, 720, 120), bar);

        if (no == 1)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "用狙击枪狩猎两条食肉龙", textstyle);
        }
        else if (no == 2)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "用狙击枪狩猎一条飞龙", textstyle);
        }
        else if (no == 3)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "用狙击枪狩猎两条巨龙", textstyle);
        }
        else if (no == 4)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "狩猎飞龙与幼龙", textstyle);
        }
        else if (no == 5)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "用狙击枪狩猎两条巨龙", textstyle);
        }
        else if (no == 6)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "用狙击枪狩猎两条飞龙", textstyle);
        }
        else if (no == 7)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "狩猎三只幼龙", textstyle);
        }
        else if (no == 8)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "狩猎五只幼龙", textstyle);
        }
        else if (no == 9)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 800, 200),
            "用狙击枪狩猎龙王", textstyle);
        }
        else if (no == 10)
        {
            GUI.Label(new Rect(originalWidth / 2 - 400, originalHeight / 2 + 80, 820, 200),
            "狩猎龙王和幼龙", textstyle);
        }



        //********* level locked

        if (levels - 1 >= no)
        {
            if (GUI.Button(new Rect(originalWidth - 320, originalHeight - 130, 290, 110), string.Empty, startstyle))
            {
                if (PlayerPrefs.GetInt("FX") == 1)
                {
                    StartCoroutine(waitforlevelsound());
                }
                else
                {
#if UNITY_ANDROID && !UNITY_2019_4_OR_NEWER
                    Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
                    Handheld.StartActivityIndicator();
#endif
                    if (no == 1)
                    {
                        Application.LoadLevel("Level1");
                    }
                    if (no == 2)
                    {
                        Application.LoadLevel("Level2");
                    }
                    if (no == 3)
                    {
                        Application.LoadLevel("Level3");
                    }
                    if (no == 4)
                    {
                        Application.LoadLevel("Level4");
                    }
                    if (no == 5)
                    {
                        Application.LoadLevel("Level5");
                    }
                    if (no == 6)
                    {
                        Application.LoadLevel("Level6");
                    }
                    if (no == 7)
                    {
                        Application.LoadLevel("Level7");
                    }
                    if (no == 8)
                    {
                        Application.LoadLevel("Level8");
                    }
                    if (no == 9)
                    {
                        Application.LoadLevel("Level9");
                    }
                    if (no == 10)
                    {
                        Application.LoadLevel("Level10");
                    }
                }

            }
        }
        else
        {
            GUI.Button(new Rect(originalWidth - 320, originalHeight - 130, 290, 110), string.Empty, lockedstyle);
        }

        if (GUI.Button(new Rect(20, originalHeight - 120, 200, 100), string.Empty, menustyle))
        {
            if (PlayerPrefs.GetInt("FX") == 1)
            {
                StartCoroutine(waitformenusound());
            }
            else
            {
#if UNITY_ANDROID && !UNITY_2019_4_OR_NEWER
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
                Handheld.StartActivityIndicator();
#endif
                Application.LoadLevel("Newmenu");
            }
        }
        //********** end level locked
        GUI.matrix = svMat;
    }

    //插屏方法
    void StayOneMinuteShowAd()
    {
        if (MyData.adNum == 3)
        {
            SDKManager.ShowInterstitialAd();
        }
    }

    IEnumerator waitformenusound()
    {
        GetComponent<AudioSource>().PlayOneShot(btnaudio);
        yield return new WaitForSeconds(1);
#if UNITY_ANDROID && !UNITY_2019_4_OR_NEWER
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
#endif
        Application.LoadLevel("Newmenu");

    }

    IEnumerator waitforlevelsound()
    {
        GetComponent<AudioSource>().PlayOneShot(btnaudio);
        yield return new WaitForSeconds(1);
#if UNITY_ANDROID && !UNITY_2019_4_OR_NEWER
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
#endif
        if (no == 1)
        {
            Application.LoadLevel("Level1");
        }
        if (no == 2)
        {
            Application.LoadLevel("Level2");
        }
        if (no == 3)
        {
            Application.LoadLevel("Level3");
        }
        if (no == 4)
        {
            Application.LoadLevel("Level4");
        }
        if (no == 5)
        {
            Application.LoadLevel("Level5");
        }
        if (no == 6)
        {
            Application.LoadLevel("Level6");
        }
        if (no == 7)
        {
            Application.LoadLevel("Level7");
        }
        if (no == 8)
        {
            Application.LoadLevel("Level8");
        }
        if (no == 9)
        {
            Application.LoadLevel("Level9");
        }
        if (no == 10)
        {
            Application.LoadLevel("Level10");
        }

    }

}
