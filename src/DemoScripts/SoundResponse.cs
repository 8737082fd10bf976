/*
 * Draws a 64-point spectrum of everything the listener hears as a line one unit wide, refreshed
 * each frame.
 */
using UnityEngine;

public class SoundResponse : MonoBehaviour
{
    LineRenderer line;
    float[] samples = new float[64];
    // Start is called before the first frame update
    void Start()
    {
        line = GetComponent<LineRenderer>();
        line.positionCount = samples.Length;
        for(int i = 0; i < samples.Length; i++){
            
            // Lays out an evenly spaced flat baseline before any audio is read.
            line.SetPosition(i, Vector3.right / samples.Length * i );
        }
    }

    // Update is called once per frame
    void Update()
    {
        AudioListener.GetSpectrumData(samples,0,FFTWindow.BlackmanHarris);

        for(int i = 0; i < samples.Length; i++){
            
            // The weight 50+i² lifts higher bins, and the clamp caps height at 1; a sample of 0.02
            // gives 0.02 at bin 0 and about 0.04 at bin 7.
            line.SetPosition(i, Vector3.right / samples.Length * i + Vector3.up * Mathf.Clamp(samples[i]* (50+i*i) ,0,50)/50 );
        }
    }
}
