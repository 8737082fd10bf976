/*
 * Runs one back-and-forth sweep of the print head along transform.right whenever printing is set.
 * The AudioSource plays at full volume during a sweep and is silent otherwise. printtime rises by
 * speed per second, and frequency climbs from 0 to 1 and falls back as printtime goes from 0 to 2.
 * Sweeps repeat for as long as printing stays true.
 */
using UnityEngine;



public class PrinterHeadMovement : MonoBehaviour
{
    public float distance;
    public bool stopmoving = false;
    float frequency;
    Vector3 basePoint;
    public bool printing;
    bool isPrinting = false;
    float printtime;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        basePoint = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Volume follows the state reached at the end of the previous frame.
        if(isPrinting) GetComponent<AudioSource>().volume = 1;
        else GetComponent<AudioSource>().volume = 0;
        if(!stopmoving){
            
            transform.position = basePoint + transform.right * frequency * distance;
        }else
        {
            if(frequency != 0){
                frequency = 0f;
                transform.position = basePoint;
            }
            basePoint = transform.position;
            frequency = 0f;
        }

        Debug.DrawLine(basePoint, basePoint +  transform.right * distance  );

        float progress = Time.deltaTime * speed; 

        if(isPrinting){
            printtime += progress;
            // A triangle wave: printtime 0.5 gives 0.5, 1 gives 1 and 1.5 gives 0.5.
            frequency = 1-Mathf.Abs(printtime-1);
        }

        // Because printing is checked afterwards, a new sweep starts on the same frame if printing
        // is still set.
        if(isPrinting && printtime > 2){
            isPrinting = false;
            printtime = 0f;
            frequency = 0;
        }

        if(printing && !isPrinting){
            
            isPrinting = true;
        }

    }

    [ContextMenu("One Print")]
    void OnePrint(){
        // printtime resets only when idle, so a call during a sweep lets it finish.
        if(!isPrinting) printtime = 0;
        isPrinting = true; 
    }

}
