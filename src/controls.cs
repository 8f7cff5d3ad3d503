using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Routes arrow keys to four platforms. Up/Down moves the selection and Left/Right turns only the
/// selected platform. Q and W switch scenes.
/// </summary>
public class controls : MonoBehaviour
{
    public GameObject circle1;
    public GameObject circle2;
    public GameObject circle3;
    public GameObject circle4;

    platformScript ci1;
    platformScript ci2;
    platformScript ci3;
    platformScript ci0;

    Animator a1;
    Animator a2;
    Animator a3;
    Animator a0;

    /// <summary>
    /// Index of the selected platform, from 0 (circle1) to 3 (circle4). It must always match the
    /// single platformScript with isActive set and the single Animator with "active" true.
    /// </summary>
    int selected;
    // Start is called before the first frame update
    void Start()
    {
        // ci0..ci3 and a0..a3 map to circle1..circle4 in that order.
        ci0 = circle1.GetComponent<platformScript>();
        ci1 = circle2.GetComponent<platformScript>();
        ci2 = circle3.GetComponent<platformScript>();
        ci3 = circle4.GetComponent<platformScript>();

        a0 = circle1.GetComponent<Animator>();
        a1 = circle2.GetComponent<Animator>();
        a2 = circle3.GetComponent<Animator>();
        a3 = circle4.GetComponent<Animator>();

        // Start with circle3 (index 2) selected. The assignment to selected below must agree with this.
        ci0.isActive = false;
        ci1.isActive = false;
        ci2.isActive = true;
        ci3.isActive = false;

        a0.SetBool("active", false);
        a1.SetBool("active", false);
        a2.SetBool("active", true);
        a3.SetBool("active", false);

        selected = 2;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // These checks are plain ifs in ascending order, so after selected drops it never meets a
            // later check in the same press. Putting them in descending order would carry one
            // press all the way to 0.
            if(selected == 1)
            {
                ci1.isActive = false;
                ci0.isActive = true;
                selected--;

                a1.SetBool("active", false);
                a0.SetBool("active", true);
            }
            // Example: selected 2 becomes 1 here. The selected == 1 check above has already run, so the
            // selection stops at circle2.
            if (selected == 2)
            {
                ci2.isActive = false;
                ci1.isActive = true;
                selected--;

                a2.SetBool("active", false);
                a1.SetBool("active", true);
            }
            if (selected == 3)
            {
                ci3.isActive = false;
                ci2.isActive = true;
                selected--;

                a3.SetBool("active", false);
                a2.SetBool("active", true);
            }
        }
        // Here else-if is required, because the steps go up in ascending order and plain ifs would
        // cascade to 3. At 3, Down does nothing, just as Up does nothing at 0.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (selected == 0)
            {
                ci0.isActive = false;
                ci1.isActive = true;
                selected++;

                a0.SetBool("active", false);
                a1.SetBool("active", true);
            }
            else if (selected == 1)
            {
                ci1.isActive = false;
                ci2.isActive = true;
                selected++;

                a1.SetBool("active", false);
                a2.SetBool("active", true);
            }
            else if (selected == 2)
            {
                ci2.isActive = false;
                ci3.isActive = true;
                selected++;

                a2.SetBool("active", false);
                a3.SetBool("active", true);
            }
        }
        // GetKey is true every frame the key is held, not only on the frame it is pressed.
        if(Input.GetKey(KeyCode.Q))
        {

            SceneManager.LoadScene("puzz2");
        }
        if (Input.GetKey(KeyCode.W))
        {

            SceneManager.LoadScene("SampleScene");
        }
    }
}
