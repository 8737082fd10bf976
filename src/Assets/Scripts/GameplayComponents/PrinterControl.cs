/*
 * Scrolls the paper material while offset is above the current level's entry in levels, and keeps
 * the print head printing during that scroll.
 */
using UnityEngine;

public class PrinterControl : MonoBehaviour
{
    public Renderer paper;
    public PrinterHeadMovement head;
    public float offset = -.1f;
    public float[] levels;

    // Update is called once per frame
    void Update()
    {

        // The LevelTracker level indexes levels, so levels needs one entry per level that can be
        // reached.
        var requirement = levels[GameObject.Find("LevelTracker").GetComponent<LevelTrackerScript>().level];
        if (offset > requirement ){
            // At 0.02 per second, moving from -0.1 down to a requirement of -0.3 takes ten seconds
            // of printing.
            offset -= 0.02f * Time.deltaTime;
            head.printing = true;
        } else {
            head.printing = false;
        }
        paper.material.SetFloat("_Scroll",offset);
    }
}
