/*
 * While the right mouse button is held, the button is pushed back by change and game time runs
 * three times faster; releasing restores both.
 */
using UnityEngine;


public class ClockButtonMovement : MonoBehaviour
{
    public Transform button;
    public float change;

    
    void Update()
    {
        if(Input.GetMouseButton(1)){
            button.localPosition = Vector3.back * change;
            Time.timeScale = 3;
        } else {
            button.localPosition = Vector3.zero;
            Time.timeScale = 1;
        }
    }
}
