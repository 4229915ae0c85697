using UnityEngine;

public class GunRotate : MonoBehaviour
{
    public float speed;
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is in degrees per frame, so the spin rate follows frame rate.
        transform.Rotate(Vector3.up * speed);
    }
}
