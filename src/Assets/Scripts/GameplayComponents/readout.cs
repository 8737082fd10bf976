/*
 * Shows the dish's yaw as a rounded degree reading, which CrankButtonControllerScript also reads.
 */
using UnityEngine;

public class readout : MonoBehaviour
{
    public Transform dish;
    public float dishRotation;
    // Update is called once per frame
    void Update()
    {
        // Radians are turned into half-turn-shifted turns, so a yaw of 0 reads 180.
        dishRotation = Mathf.Round((dish.rotation.ToEuler().y / Mathf.PI  / 2 + 0.5f)*360);
        GetComponent<TextMesh>().text = dishRotation.ToString();
    }
}
