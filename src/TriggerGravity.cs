/*
 * Makes every object in targetsToFall drop once, delay seconds after the player first enters this
 * trigger. It turns on gravity, turns off kinematic mode on each Rigidbody, and plays the object's
 * AudioSource if it has one.
 */
using UnityEngine;

public class TriggerGravity : MonoBehaviour
{
    public GameObject[] targetsToFall;
    private bool triggered = false;
    public float delay;
    private float timer = 0;
    /// <summary>
    /// Stays true after the first entry, so entering the trigger again does not start another
    /// countdown.
    /// </summary>
    private bool hasOccurred = false;

    void OnTriggerEnter(Collider other){
        if (!hasOccurred && other.gameObject.CompareTag("Player")){
            triggered = true;
            hasOccurred = true;
        }
    }

    void ActivateFall(){
            // Clearing triggered stops Update from calling this again, so each target is released
            // and plays its sound only once.
            triggered = false;
            foreach(GameObject g in targetsToFall){
                Rigidbody rb = g.GetComponent<Rigidbody> ();
                rb.useGravity = true;
                rb.isKinematic = false;
                if(g.GetComponent<AudioSource>() != null){
                    g.GetComponent<AudioSource>().Play();
                }                
            }

    }

    // Update is called once per frame
    void Update()
    {
        if(triggered){
            timer += Time.deltaTime;
            if(timer > delay){
                ActivateFall();
            }
        }
    }
}
