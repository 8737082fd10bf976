/*
 * Poses the crank, gear, belts and dish from the single turns value. It restores the Start crank
 * rotation every frame, so the final pose depends only on turns and not on earlier frames.
 */
using UnityEngine;

public class CrankAnimMovement : MonoBehaviour
{
    public float turns;
    public Transform gear;
    public Transform belt1;
     public Transform belt2;
     Vector3 originalPosition;
     Quaternion originalCrank;
     [Space(15)]
     public Transform dish;
     public float dishSpeed;

     void Start() {
         originalPosition = belt1.position;
         originalCrank = transform.rotation;
     }

    void Update()
    {
        transform.rotation = originalCrank;
        transform.RotateAround(transform.up, turns*Mathf.PI);

        gear.localRotation = Quaternion.Euler(0,0,turns*22.5f);

        // The turns%1 term makes the belt offset repeat each whole turn; turns 2.5 moves belt1
        // down by 0.5 × 0.070098 ≈ 0.035.
        belt1.position = originalPosition  + Vector3.down * (turns%1) * 0.070098f;
        belt2.position = originalPosition  + Vector3.up * (turns%1) * 0.070098f;

        // An absolute rotation of dishSpeed degrees per turn, so the dish always follows the
        // crank.
        dish.rotation = Quaternion.Euler(0,dishSpeed*turns,0);
    }

}
