/*
 * When selected, turns on the MapLarge object if no camera currently sees its renderer;
 * EnlargedMapScript hides it again when the mouse is released.
 */
using UnityEngine;

public class MapEnlargeControllerScript : BaseInteractableObjectScript
{
    protected override void Initialize()
    {
        base.Initialize();
    }

    protected override void Interact()
    {
        base.Interact();
        if(!GameObject.Find("MapLarge").GetComponent<Renderer>().isVisible){
            GameObject.Find("MapLarge").GetComponent<EnlargedMapScript>().isVisible = true;
        }
    }
}
