/*
 * Hidden box that plays its AudioSource while the player is inside; entering starts the clip from
 * the beginning and leaving stops it.
 */
using UnityEngine;

public class SoundTriggerBox : MonoBehaviour
{

    private MeshRenderer meshRend;
    private AudioSource audio;
    void Start()
    {
        meshRend = this.gameObject.GetComponent<MeshRenderer>();
        meshRend.enabled = false;
        audio = this.gameObject.GetComponent<AudioSource>();

    }

    void OnTriggerEnter(Collider other){
        if (other.tag == "Player"){
            audio.Play();
        }
    }
    void OnTriggerExit(Collider other){
        if (other.tag == "Player"){
            audio.Stop();
        }        
    }
}
