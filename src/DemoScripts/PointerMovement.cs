/*
 * Slides the pointer along its local right axis by the radio dial value times distance.
 * ExecuteInEditMode also runs it in the editor. Setting stopmoving returns the pointer to its
 * base, and each stopped frame makes the current position the new base, so it can be placed by
 * hand with a line showing its travel.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PointerMovement : MonoBehaviour
{
    public bool stopmoving;
    public float distance;
    [Range(0,1)]
    public float frequency;
    Vector3 basePoint;
    // Start is called before the first frame update
    void Start()
    {
        basePoint = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if(!stopmoving){
            // Needs an object named RadioMain with a RadioControllerScript.
            frequency = GameObject.Find("RadioMain").GetComponent<RadioControllerScript>().dialValue;
            // Dial 0.5 with distance 2 puts the pointer 1 unit to the right of its base.
            transform.localPosition = basePoint + Vector3.right * frequency * distance;
        } else
        {
            if(frequency != 0){
                frequency = 0f;
                transform.localPosition = basePoint;
            }
            // Rebasing every stopped frame is what lets manual moves in the editor stick.
            basePoint = transform.localPosition;
            frequency = 0f;

            Debug.DrawLine(transform.position, transform.position + transform.TransformVector(Vector3.right) * distance  );
        }
        
    }
}
