using UnityEngine;

/// <summary>
/// On a dragon's head: a hit counts as a body hit, with the head's own damage, and shows the head
/// shot text.
/// </summary>
public class Hit_Head : MonoBehaviour
{
    public static bool headtext;
    public int damage = 100;

    void Start()
    {
        headtext = false;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.transform.tag == "Bullet")
        {
            Hit_Body.name = transform.root.name;
            Hit_Body.hitbody = true;
            Hit_Body.bodytext = true;
            headtext = true;
            if (transform.root.GetComponent<PredatorEnemy1>() != null)
            {
                PredatorEnemy1.health -= damage;
            }
            if (transform.root.GetComponent<PredatorEnemy1Attack>() != null)
            {
                PredatorEnemy1Attack.healthenemy4 -= damage;
            }
        }
    }
}
