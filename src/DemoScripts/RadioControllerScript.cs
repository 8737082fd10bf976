/*
 * Holds the radio dial value between 0 and 1, nudged while selected by horizontal mouse movement
 * times magnitude.
 */
using UnityEngine;

public class RadioControllerScript : BaseInteractableObjectScript
{
    public float dialValue;
    public float magnitude = 0.05f;

    protected override void Initialize()
    {
        base.Initialize();
        dialValue = 0.0f;
    }

    protected override void Interact()
    {
        base.Interact();


        float delta = magnitude * Input.GetAxis("Mouse X"); 
        
        // Clamps on the side of travel: 0.98 plus 0.05 stops at 1.
        dialValue = delta > 0.0f ? Mathf.Min(dialValue + delta, 1.0f)
                                : Mathf.Max(dialValue + delta, 0.0f);


    }
}
