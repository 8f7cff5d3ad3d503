using UnityEngine;
using UnityEngine.SceneManagement;

public class LastC : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Q returns to SampleScene.
        if (Input.GetKey(KeyCode.Q))
        {
            SceneManager.LoadScene("SampleScene");
        }
    }
}
