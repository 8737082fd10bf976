/*
 * Drives an emission pulse: each frame the curve c is sampled at the seconds elapsed since
 * AnimateButton last reset pushtime.
 */
using UnityEngine;

public class ButtonAnimate : MonoBehaviour
{
    private float pushtime;
    public AnimationCurve c;

    [ContextMenu("test")]
    public void AnimateButton(){
        pushtime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Renderer>().material.SetFloat("_Emission", c.Evaluate(Time.time - pushtime));
    }
}
