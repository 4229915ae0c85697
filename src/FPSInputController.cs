using UnityEngine;

/// <summary>
/// The player's trigger. GUI_Controller.pap disables it, so no shot is fired while paused.
/// </summary>
public class FPSInputController : MonoBehaviour
{
    // Set by the first shot; GroundDragonIdle1 wakes on it.
    public static bool firestatus;
    public GameObject bullet;

    void Start()
    {
        firestatus = false;
        BulletHit.hitbullet = false;
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            firestatus = true;
            Instantiate(bullet, transform.position, transform.rotation);
        }
    }
}
