/*
 * On each press, checks whether the dish readout lies within delta of the current level's required
 * angle. A match levels up and animates ButtonCorrect; anything else animates ButtonWrong.
 */
using UnityEngine;

public class CrankButtonControllerScript : BaseInteractableObjectScript
{
    public float[] levelReqs;
    public float delta;
    /// <summary>
    /// RequireReceiver makes Unity log an error if a target object has no matching method.
    /// </summary>
    SendMessageOptions messageOptions = SendMessageOptions.RequireReceiver;
    int lastFrame = -2;
    protected override void Initialize()
    {
        base.Initialize();
    }

    protected override void Interact()
    {
        base.Interact();
        // Interact fires every held frame; a consecutive frame equals lastFrame + 1 and fails, so
        // only the first frame of a hold checks. The initial -2 lets frame 0 pass.
        if(Time.frameCount > lastFrame + 1) MaybeProgressLevel();
        lastFrame = Time.frameCount;
    }

    private void MaybeProgressLevel(){
        int level = GameObject.Find("LevelTracker").GetComponent<LevelTrackerScript>().level;
        float rot = GameObject.Find("READOUT").GetComponent<readout>().dishRotation;

        // A negative requirement disables a level; a requirement of 90 with delta 5 accepts 85 to
        // 95, and levels past the array count as wrong.
        if(level < levelReqs.Length && levelReqs[level] >= 0 && rot >= levelReqs[level] - delta && rot <= levelReqs[level] + delta){
            GameObject.Find("LevelTracker").SendMessage("LevelUp",messageOptions);
            GameObject.Find("ButtonCorrect").SendMessage("AnimateButton",messageOptions);
        } else{
             Debug.Log("wrong");
            GameObject.Find("ButtonWrong").SendMessage("AnimateButton",messageOptions);
        }
    }
}
