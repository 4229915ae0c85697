using UnityEngine;

/// <summary>
/// On the bullet. Once a bullet has landed, PredatorEnemy1Attack attacks.
/// </summary>
public class BulletHit : MonoBehaviour
{
    public static bool hitbullet;

    void OnCollisionEnter(Collision col)
    {
        hitbullet = true;
        Destroy(gameObject);
    }
}
