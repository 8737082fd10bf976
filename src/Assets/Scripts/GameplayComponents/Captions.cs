#if UNITY_EDITOR
using UnityEditor;
using UnityEditor.PackageManager;
#endif
using UnityEngine;
using UnityEngine.SceneManagement;

public class Captions : MonoBehaviour
{
    private float t = 0;
    private GameObject origin;

    private CaptionLine[] captions;
    private bool isRunning = false;
    float lastFrameTime = 0;
    int lastChecked = 0;



    // Update is called once per frame
    void Update()
    {


        if (t%60 > Time.time % 60) lastChecked = 0;

        t = Time.time;
        if (isRunning)
        {
            GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            GetComponent<MeshRenderer>().enabled = false;
            return;
        }
        if(captions.Length > 0){

            // naive algorithm

            bool done = false;
            bool isActive = false;
            while(!done){
                
                if(Time.time % 60 > captions[lastChecked].time){
                    isActive = true;
                    if(captions[lastChecked].length > 0){
                        if(captions[lastChecked].time + captions[lastChecked].length > Time.time % 60){
                            done = true;
                            isActive = true;
                        } else {
                            isActive = false;
                        }

                    }
                    
                }


                if(captions.Length <= lastChecked + 1) {
                    done = true;
                
                } else if(Time.time % 60 < captions[lastChecked + 1].time) done = true;
                    else if(!done) lastChecked++;

                
                    
            }

            

            if(isActive){
                GetComponent<TextMesh>().text = captions[lastChecked].text;
            } else {
                GetComponent<TextMesh>().text = " ";
            }
        }
    }

    public void StartCaption(CaptionLine[] currentCaptions, GameObject go){
        origin = go;
        captions = currentCaptions;
        isRunning = true;
        lastChecked = 0;
    }
    public void EndCaption(GameObject go){
        if(go == origin){
            isRunning = false;
            lastChecked = 0;
        GetComponent<TextMesh>().text = " ";

        }
    }


    [ContextMenu("Reset")]
    void ResetAssets() {
#if UNITY_EDITOR
         AssetDatabase.Refresh();
#endif
    }
    

}
