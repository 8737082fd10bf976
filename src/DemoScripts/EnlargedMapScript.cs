using UnityEngine;

public class EnlargedMapScript : MonoBehaviour
{
    public bool isVisible;
    // Start is called before the first frame update
    void Start()
    {
        isVisible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Any left-button release hides the enlarged map again.
        if(isVisible && Input.GetMouseButtonUp(0)){
            isVisible = false;
        }
        GetComponent<Renderer>().enabled = isVisible;
    }
}
