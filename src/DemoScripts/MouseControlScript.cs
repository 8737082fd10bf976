/*
 * Dispatches the mouse. Each frame it raycasts from the cursor and sends hover, not-hover, select
 * and release messages to the colliders it hits. hoverObject tracks the collider under the cursor.
 * focusObject holds the selected collider from button down to button up, and while it is set no
 * new hover or select messages go out. Escape quits, and the MainMenu scene skips the raycast.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MouseControlScript : MonoBehaviour
{
    Collider focusObject;
    Collider hoverObject;
    SendMessageOptions messageOptions = SendMessageOptions.DontRequireReceiver;
    void Start()
    {
        focusObject = null;
        hoverObject = null;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
            Application.Quit();

        if (SceneManager.GetActiveScene().name == "MainMenu")
            return;

        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            if(hoverObject != hit.collider)
            {
                // When nothing was hovered before, the new collider is assigned first, so the next
                // line has an object and that collider receives a not-hover message.
                if (hoverObject == null)
                {
                    hoverObject = hit.collider;                    
                }
                hoverObject.gameObject.SendMessage("OnMouseNotHover", messageOptions);
                hoverObject = hit.collider;
            }

            // While an object is held, other colliders get no hover or select messages.
            if (focusObject == null)
            {
                hit.collider.gameObject.SendMessage("OnMouseHover", messageOptions);

                if (Input.GetMouseButtonDown(0))
                {
                    focusObject = hit.collider;
                    focusObject.gameObject.SendMessage("OnMouseSelect", messageOptions);
                }
            }       
        } else
        {
            if(hoverObject != null)
            {
                hoverObject.gameObject.SendMessage("OnMouseNotHover", messageOptions);
                hoverObject = null;
            }
        }

        // Release is checked outside the raycast, so dragging off an object still releases it.
        if (focusObject != null && Input.GetMouseButtonUp(0))
        {
            focusObject.gameObject.SendMessage("OnMouseRelease", messageOptions);
            focusObject = null;
        }
    }
}
