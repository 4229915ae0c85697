using UnityEngine;

/// <summary>
/// On a dragon's body. name is the root name of the dragon hit last: GroundDragonIdle1 compares
/// it with its object name, the predators with their tag.
/// </summary>
public class Hit_Body : MonoBehaviour
{
    public static new string name;
    public static bool hitbody;
    public static bool bodytext;
    public int damage = 50;

    void Start()
    {
        name = string.Empty;
        hitbody = false;
        bodytext = false;
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.transform.tag == "Bullet")
        {
            name = transform.root.name;
            hitbody = true;
            bodytext = true;
            // The predators' health is shared by all of their kind.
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
