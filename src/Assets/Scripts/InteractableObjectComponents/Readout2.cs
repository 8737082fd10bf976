using UnityEngine;

public class Readout2 : MonoBehaviour
{
    public RadioControllerScript radio;
    // Update is called once per frame
    void Update()
    {
        // The 0..1 dial maps to 100..1400, e.g. 0.5 shows 750.
        GetComponent<TextMesh>().text = Mathf.Round(radio.dialValue * 1300  + 100).ToString();
    }
}
