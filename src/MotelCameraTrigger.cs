using UnityEngine;

/// <summary>
/// Swaps between treeCam and triggerCam as the player enters and leaves this invisible trigger.
/// </summary>
public class MotelCameraTrigger : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject treeCam;
    public GameObject triggerCam;

    void Start()
    {
        Renderer rend = this.gameObject.GetComponent<Renderer>();
        rend.enabled = false;
        // Either visit flag shows the tree camera from the start.
        if(LoadCrack.koblihaEntered || LoadCrack.stenbergEntered){
            triggerCam.SetActive(false);
            treeCam.SetActive(true);
        }
    }
    void OnTriggerEnter(Collider o){
        if(o.gameObject.tag == "Player"){
            triggerCam.SetActive(true);
            treeCam.SetActive(false);
        }
    }
    void OnTriggerExit(Collider o){
        if(o.gameObject.tag == "Player"){
            triggerCam.SetActive(false);
            treeCam.SetActive(true);
        }
    }
}
