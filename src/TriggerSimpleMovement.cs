/*
 * Starts the SimpleMovement on each object in targetsToMove by setting isMoving to true, delay
 * seconds after the player enters this trigger.
 */
using UnityEngine;

public class TriggerSimpleMovement : MonoBehaviour
{
    public GameObject[] targetsToMove;
    private bool triggered = false;
    public float delay;
    private float timer = 0;
    /// <summary>
    /// There is no one-shot guard and timer is never reset, so a later entry re-arms the trigger,
    /// and because the delay has already passed it fires on the next frame.
    /// </summary>
    void OnTriggerEnter(Collider other){
        if (other.gameObject.CompareTag("Player")){
            triggered = true;
        }
    }
    void ActivateMovement(){
            triggered = false;
            foreach(GameObject g in targetsToMove){
                SimpleMovement movement = g.GetComponent<SimpleMovement> ();
                movement.isMoving = true;
            }

    }

    // Update is called once per frame
    void Update()
    {
        if(triggered){
            timer += Time.deltaTime;
            if(timer > delay){
                ActivateMovement();
            }
        }        
    }
}
