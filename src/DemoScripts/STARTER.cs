using UnityEngine;
using UnityEngine.SceneManagement;

public class STARTER : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Any left click loads the scene at build index 1.
        if(Input.GetMouseButtonDown(0))
            SceneManager.LoadScene(1);
    }
}
