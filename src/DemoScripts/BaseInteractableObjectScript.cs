/*
 * Base class for clickable objects. MouseControlScript sends hover, not-hover, select and release
 * messages, and these set two flags. Each frame the flags light the emission of every child
 * renderer. While the object is selected, the virtual Interact also runs each frame, and
 * subclasses override Initialize and Interact.
 */
using UnityEngine;

public class BaseInteractableObjectScript : MonoBehaviour
{
    bool isHover;
    bool isSelected;

    // Start is called before the first frame update
    void Start()
    {
        Initialize();
    }

    // Update is called once per frame
    void Update()
    {
        // Renderers are fetched again each frame, so children added later also light up.
        Renderer[] renderers = transform.GetComponentsInChildren<Renderer>();

        if (isHover || isSelected)
        {
            foreach (var renderer in renderers)
            {
                renderer.material.SetFloat("_Emission", 0.3f);
            }
        }
        else
        {
            foreach (var renderer in renderers)
            {
                renderer.material.SetFloat("_Emission", 0f);
            }
        }

        // Interact runs on every frame the button stays held, which lets subclasses read per-frame
        // mouse deltas.
        if (isSelected)
        {
            Interact();
        }
    }

    protected virtual void Initialize()
    {
        isHover = false;
        isSelected = false;
    }

    protected virtual void Interact()
    {
    }

    /// <summary>
    /// These are not Unity callbacks; they are reached only through SendMessage, which also finds
    /// private methods.
    /// </summary>
    private void OnMouseHover()
    {
        isHover = true;
    }

    private void OnMouseNotHover()
    {
        isHover = false;
    }

    private void OnMouseSelect()
    {
        isSelected = true;
    }

    private void OnMouseRelease()
    {
        isSelected = false;
    }
}
