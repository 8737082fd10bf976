using UnityEngine;

public class RadioAudioControllerScript : MonoBehaviour
{
    [SerializeField]
    public RadioStation[] stations;

    [SerializeField]
    public GameObject staticStation;

    [SerializeField]
    public LevelAudioRequirements[] levelReqs;

    public float currentFreq;
    public float range = 0.05f ;
    public float timeDelta;

    public RadioStation loudestStation;

    // value tracker to see when to raise an event 
    float t = 0;
    SendMessageOptions messageOptions = SendMessageOptions.DontRequireReceiver;
    public void Start()
    {
        loudestStation = new RadioStation();
    }
    void Update()
    {
        
        currentFreq = GameObject.Find("RadioMain").GetComponent<RadioControllerScript>().dialValue;

        float noise = 0;
        float choice = 0;

        /* 
        time trakcer
        this was required as the audio takes a frame to start and cuts off in one frame

        so a play in one frame and a stop in the next does not work
        this forces a stop then a start so we can ensure that when two sounds are in phase 
        the subtle bit of static does not cuase a fail or a looped, bugged out game experience
        */
        bool shouldStart = false; 
        // True in the frame where Time.time crosses a multiple of 60, when all station clips
        // restart together.
        if(t%60 > Time.time%60){
            shouldStart = true;
            
        }
        t = Time.time;

        // audio volume control
        loudestStation = new RadioStation();
        foreach(RadioStation station in stations){

            if(shouldStart){
                station.station.GetComponent<AudioSource>().Play();
            }
            float voice = updateStation(station);

            // Strictly greater, so the first of equal volumes wins; if all are silent,
            // loudestStation keeps a blank entry with a null station.
            if(voice > choice){
                choice = voice;
                loudestStation = station;
            }

            noise += voice;
        }

        // Static fills whatever volume the stations leave, e.g. a total of 0.3 gives static at
        // 0.7.
        staticStation.GetComponent<AudioSource>().volume = Mathf.Max(1-noise,0);
        if(loudestStation.station != null)
        {
            Debug.Log(loudestStation.station.ToString());
        }

        MaybeProgressLevel();
    }

    float updateStation(RadioStation s){

        // level and level deny clamping 
        int level = GameObject.Find("LevelTracker").GetComponent<LevelTrackerScript>().level;
        float m;
        // levelUnavailable 0 means the station never closes; otherwise it plays for levels from
        // levelAvailable up to, but not including, levelUnavailable.
        if(level >= s.levelAvailable && (s.levelUnavailable == 0 || level < s.levelUnavailable)){
            // Volume falls linearly to 0 at range from the station, e.g. 0.025 off with a range of
            // 0.05 gives 0.5.
            m = Mathf.Clamp01(1f - Mathf.Abs(currentFreq  - s.frequency) / range); 
        }else 
        {
            m = 0;
        }

        // actual volume setting

        s.station.GetComponent<AudioSource>().volume = m;
        // Pitch follows timeScale, so sped-up time also speeds up the audio.
        s.station.GetComponent<AudioSource>().pitch = Time.timeScale;
        return m;
    }

    private void MaybeProgressLevel(){
        int level = GameObject.Find("LevelTracker").GetComponent<LevelTrackerScript>().level;

        // The level passes when the required station is loudest within timeDelta of its timestamp
        // in the 60-second loop.
        if(level < levelReqs.Length 
        && levelReqs[level].station
        && Time.time % 60 >= levelReqs[level].timestamp - timeDelta
        && Time.time % 60 <= levelReqs[level].timestamp + timeDelta
        && levelReqs[level].station.Equals(loudestStation.station)){
            GameObject.Find("LevelTracker").SendMessage("LevelUp",messageOptions);
        }
    }
}


[System.Serializable]
 public class RadioStation{
     
     [SerializeField] public float frequency;
     [SerializeField] public GameObject station;
     [SerializeField] public int levelAvailable;
     [SerializeField] public int levelUnavailable;
 }

 [System.Serializable]
 public class LevelAudioRequirements{
     
     [SerializeField] public GameObject station;
     [SerializeField] public float timestamp;
 }
