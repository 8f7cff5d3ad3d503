using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class plmov : MonoBehaviour
{
    Rigidbody2D rgbd;
    /// <summary>
    /// canDrop is true while no box drop is pending, so only one drop coroutine runs at a time.
    /// </summary>
    bool canDrop = true;
    IEnumerator coroutine;
    public GameObject box;

    Vector3 pos;
    Quaternion rot;
    // Start is called before the first frame update
    void Start()
    {
        rgbd = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is cleared every frame below. A nonzero value here can only come from forces
        // that physics applied since the last frame.
        if (rgbd.velocity != Vector2.zero && canDrop == true)
        {
            // The box is placed where the body was at the moment movement was detected, not where
            // it is 0.1 s later.
            pos = transform.position;
            rot = transform.rotation;
            canDrop = false;
            coroutine = WaitAndDropBox(0.1f);
            StartCoroutine(coroutine);
        }
        // Clears the velocity so the body does not keep gliding. It moves only while a key keeps
        // adding force.
        rgbd.velocity = Vector2.zero;
        if (Input.GetKey(KeyCode.UpArrow))
        {
            rgbd.AddForce(Vector2.up * 100);
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            rgbd.AddForce(-Vector2.up * 100);
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            rgbd.AddForce(-Vector2.right * 100);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            rgbd.AddForce(Vector2.right * 100);
        }
        if(Input.GetKey(KeyCode.Q))
        {
            
            SceneManager.LoadScene("LastScene");
        }
        if (Input.GetKey(KeyCode.W))
        {

            SceneManager.LoadScene("puzz2");
        }
    }
    private IEnumerator WaitAndDropBox(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Rotates the box a quarter turn from the body's rotation, because FromToRotation maps up
        // onto right.
        Instantiate(box, pos, (rot * Quaternion.FromToRotation(Vector3.up, Vector3.right)));
        // Allows the next drop only after this box exists.
        canDrop = true;
    }
}
