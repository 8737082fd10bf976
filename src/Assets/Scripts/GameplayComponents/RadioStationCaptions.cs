/*
 * Parses a text asset into timed caption lines at Start. Afterwards it hands those lines to the
 * shared Captions object while this AudioSource's volume is above 0.2, and withdraws them once the
 * volume drops. Each line holds text, start time and length separated by backticks. The isRunning
 * flag makes StartCaption and EndCaption fire only when audibility changes, not every frame.
 */
using UnityEngine;

public class RadioStationCaptions : MonoBehaviour
{

    public TextAsset file;
    public string[] lines;
    public CaptionLine[] captions;
    private string[] temp;
    private Captions masterCaptions;
    public bool isAudible;
    bool isRunning = false;

    void Start()
    {
        // Needs an object tagged MasterCaptions with a Captions component to exist when Start
        // runs.
        masterCaptions = GameObject.FindGameObjectWithTag("MasterCaptions").GetComponent<Captions>();

        // extract data

        
        lines = file.text.Split("\n"[0], System.StringSplitOptions.RemoveEmptyEntries);
        // Every slot is filled with a default line first, so each entry exists before the parsing
        // loop writes into it.
        captions = new CaptionLine[lines.Length];
        for(int i = 0; i < lines.Length; i++){
            captions[i] = new CaptionLine();
        }

        for(int i = 0; i < lines.Length; i++){
             temp = lines[i].Split("`"[0]);
            captions[i].text = temp[0];
            // For example "Hello`12.5`3" gives text Hello, time 12.5 and length 3; a field that
            // fails to parse becomes 0.
            float.TryParse(temp[1], out captions[i].time);
            float.TryParse(temp[2], out captions[i].length);
            
            
        }
        
    }
    

    // Update is called once per frame
    void Update()
    {
        

        // Only a volume above 0.2 counts as audible, so quiet stations contribute no captions.
        isAudible = GetComponent<AudioSource>().volume > 0.2f;
        if(isAudible && !isRunning){
            StartCaptions();
            isRunning = true;
        }else if(!isAudible && isRunning){
            EndCaptions();
            isRunning = false;
        }
    }

    void StartCaptions(){
        
        masterCaptions.StartCaption(captions,this.gameObject);
    }

    void EndCaptions(){

        masterCaptions.EndCaption(this.gameObject);
    }

   
}

/// <summary>
/// Serializable so caption lists show in the Inspector; the defaults are a single space with zero
/// time and length.
/// </summary>
[System.Serializable]
 public class CaptionLine{
     public string text;
     public float time;
     public float length;

     public CaptionLine(){
        text = " ";
        time = 0;
        length = 0;
     }
 }
