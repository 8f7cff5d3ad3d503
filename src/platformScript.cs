using UnityEngine;

public class platformScript : MonoBehaviour
{
    public bool isActive;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only the platform selected by controls reacts. Otherwise all four would turn together on
        // Left/Right.
        if(isActive == true)
        {
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                // Turns one degree per frame about z, so the rotation speed depends on the frame
                // rate.
                transform.Rotate(Vector3.back);
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                transform.Rotate(Vector3.forward);
            }
        }
    }
}
