/*
 * Shows or hides its own object, the ad button, at start: visible only for ad numbers 2 or 3, and
 * only while fewer than five 500-gold rewards have been taken.
 */
using UnityEngine;

public class AdButtonManager : MonoBehaviour
{
    public static AdButtonManager _instance;

    void Awake()
    {
        _instance = this;
    }
    
    void Start()
    {
        if (MyData.adNum == 2 || MyData.adNum == 3)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
        
        // This runs after the ad-number check, so the limit of five overrides it.
        if (MyData.AddGold500Count >= 5)
        {
            gameObject.SetActive(false);
        }
    }

    public void ConcealAdButton()
    {
        gameObject.SetActive(false);
    }
}
