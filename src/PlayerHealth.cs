using UnityEngine;

/// <summary>
/// The player's health, drained by the dragons; at none the level is lost.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public static float playerhealth = 100;

    void Start()
    {
        playerhealth = 100;
    }

    void Update()
    {
        if (playerhealth <= 0)
        {
            GUI_Controller.missionfailed = true;
        }
    }
}
