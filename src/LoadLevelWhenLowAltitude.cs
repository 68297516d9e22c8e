/*
 * Loads sceneToLoad as soon as this object drops below altitudeTarget. When both LoadCrack visit
 * flags are set, it swaps motel for motel_end, the same rule GoToSpecificScene applies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevelWhenLowAltitude : MonoBehaviour
{
    // Start is called before the first frame update
    public string sceneToLoad;
    public float altitudeTarget;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(this.transform.position.y < altitudeTarget){
            if(sceneToLoad == "motel"){
                    Debug.Log("AltitudeTrigger on thirdPerson motel loading with kob==" + LoadCrack.koblihaEntered + "  sten==" + LoadCrack.stenbergEntered);
                    if(LoadCrack.koblihaEntered && LoadCrack.stenbergEntered){
                        sceneToLoad = "motel_end";
                        Debug.Log("motel end should load now");
                    }
            }
            // Loads directly through SceneManager, with no SceneTransition fade.
            SceneManager.LoadScene(sceneToLoad);
        }
    }
}
