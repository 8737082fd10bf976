using UnityEngine;

public class PaperScroll : MonoBehaviour
{
    private Vector3 og;
        // Start is called before the first frame update
    void Start()
    {
        // Local position is captured once at Start, before any movement.
        og = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
