/*
 * Ticks the hand once per second through a full turn every 60 seconds and plays the tick sound on
 * each step.
 */
using UnityEngine;

public class ClockHandMovement : MonoBehaviour
{
    public Transform hand;
    float clockTime;
    float lastTime = 0;
    // Update is called once per frame
    void Update()
    {
        // For example, Time.time 15.7 floors to 15, and 15/60 = 0.25 gives 90 degrees.
        clockTime = Mathf.Floor(Time.time)/60;
        
        hand.localRotation = Quaternion.Euler(0,clockTime * 360,0);

        if(lastTime != clockTime) GetComponent<AudioSource>().Play();
        lastTime = clockTime;
    }
}
