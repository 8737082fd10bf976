using UnityEngine;

public class LevelTrackerScript : MonoBehaviour
{

    
    public int level;
    // Start is called before the first frame update
    void Start()
    {
        level = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Called through SendMessage by the crank button and the radio audio controller.
    /// </summary>
    public void LevelUp(){
        level++;
        Debug.LogFormat("Now at level {0}!",level);
    }
}
