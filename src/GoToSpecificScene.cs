/*
 * Starts a scene change when the player enters this trigger or, if timerBasedOption is non-zero,
 * after that many seconds. TransitionScenes replaces a requested motel with motel_end when both
 * LoadCrack visit flags are set. It then hands the name to sceneTransition and starts its fade,
 * activating that object first if needed. It can also play audioSample through a newly added
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToSpecificScene : MonoBehaviour
{
    public string sceneToLoad;
    public SceneTransition sceneTransition;
    public AudioClip audioSample;
    private AudioSource audio;
    private bool delaying;
    public float timerBasedOption;
    private float timer;
    private void TransitionScenes(){
        Debug.Log("SceneToLoad is " + sceneToLoad);
        // The swap rewrites the field itself, so any later call on this object also goes to
        // motel_end.
        if (sceneToLoad == "motel"){
            Debug.Log("motel loading with kob==" + LoadCrack.koblihaEntered + "  sten==" + LoadCrack.stenbergEntered);
            if(LoadCrack.koblihaEntered && LoadCrack.stenbergEntered){
                sceneToLoad = "motel_end";
                Debug.Log("motel end should load now");
            }
        }
        // An empty sceneToLoad skips the fade entirely and leaves only the optional sound.
        if(sceneToLoad != string.Empty){
        sceneTransition.SetSceneToLoad(sceneToLoad);
        if(!sceneTransition.gameObject.activeSelf){
            Debug.Log("Scene Transition object NotActiveAndEnabled");
            sceneTransition.gameObject.SetActive(true);
        }
        sceneTransition.StartFade();
        }
        if(audioSample != null){
            // A new AudioSource is added on every call, so repeated entries each add another
            // source.
            audio = this.gameObject.AddComponent<AudioSource>();
            audio.clip = audioSample;
            audio.Play();
        }
    }

    void OnTriggerEnter(Collider o){
        Debug.Log("collision");
        if (o.gameObject.CompareTag("Player")){
            Debug.Log("player collided with door");
            TransitionScenes();
        }
    }

    // Update is called once per frame
    void Update()
    {

        if(timerBasedOption != 0){
            timer += Time.deltaTime;
            if(timer > timerBasedOption){
                TransitionScenes();
                Debug.Log("Scene transition to  " + sceneToLoad);
                // Zeroing the option means the timed transition fires only once.
                timerBasedOption = 0;
            }
        }
    }
}
