/*
 * Removes this trigger's parent object as soon as anything tagged Flowee enters it.
 */
using UnityEngine;

public class DestroyWaypoint : MonoBehaviour
{
    void OnTriggerEnter(Collider other){
        if (other.CompareTag("Flowee")){
            Destroy(this.transform.parent.gameObject);
        }
    }
}
