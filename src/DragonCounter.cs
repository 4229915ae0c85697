using UnityEngine;

/// <summary>
/// Counts the level's kills; the level is won once all of its dragons are dead.
/// </summary>
public class DragonCounter : MonoBehaviour
{
    public static int killeddragon;
    public int totaldragon;

    void Start()
    {
        killeddragon = 0;
    }

    void Update()
    {
        if (killeddragon >= totaldragon)
        {
            GUI_Controller.missionsuccess = true;
        }
    }
}
