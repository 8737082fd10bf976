/*
 * Pans the camera's yaw while the cursor sits in the left or right tenth of the screen, keeping it
 * between maxLeft and maxRight, with pitch held at tilt.
 */
using UnityEngine;

public class CameraRotationScript : MonoBehaviour
{
    public float maxLeft;
    public float maxRight;
    public float cameraRotation = 0;
    public float rotationSpeed = 1;
    public float tilt = .1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // The frame on which the left button goes down is skipped entirely.
        if(!Input.GetMouseButtonDown(0)) {
             var pos = Input.mousePosition.x/Screen.width;

        // With a 1920-pixel screen, x = 100 gives 0.052 and turns left; the limit is tested before
        // stepping, so one frame's step can pass it.
        if(cameraRotation > maxLeft && pos > 0 && pos < 0.1){
            cameraRotation -= rotationSpeed * Time.deltaTime;
        } else if( cameraRotation < maxRight && pos > .9 && pos < 1){
            cameraRotation += rotationSpeed * Time.deltaTime;
        }

        transform.rotation = Quaternion.Euler(tilt, cameraRotation, 0);
        }
    }
}
