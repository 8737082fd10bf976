/*
 * While selected, horizontal mouse movement scaled by magnitude adds turns to the object named
 * Crank.
 */
using UnityEngine;

public class CraneRotationControllerScript : BaseInteractableObjectScript
{
    public float magnitude = .15f;

    protected override void Initialize()
    {
        base.Initialize();
    }

    protected override void Interact()
    {
        base.Interact();
        float delta = magnitude * Input.GetAxis("Mouse X");

        // Looks up Crank every frame, so an object with that name and a CrankAnimMovement
        // component must exist.
        GameObject.Find("Crank").GetComponent<CrankAnimMovement>().turns += delta;
    }
}
