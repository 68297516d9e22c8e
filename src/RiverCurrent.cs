/*
 * Invisible trigger that pushes a Flowee-tagged body toward wayPoint while the body is inside, and
 * caps its speed at maxSpeed. The first Flowee to enter is cached in rb and playerTrans, and that
 * body is pushed afterwards even if a different Flowee enters later.
 */
using UnityEngine;

public class RiverCurrent : MonoBehaviour
{

    public GameObject wayPoint;
    private Vector3 wayPos;
    public float power = 1000;
    private Transform playerTrans;
    
    private Rigidbody rb;
    private bool flowing = false;
    public float maxSpeed = 10f;

    void OnTriggerEnter(Collider other){
        if (other.gameObject.CompareTag("Flowee")){
            flowing = true;
            if(rb == null){
                rb = other.gameObject.GetComponent<Rigidbody>();
                playerTrans = other.gameObject.GetComponent<Transform>();
            }
        }
    }
    void OnTriggerExit(Collider other){
        if (other.gameObject.CompareTag("Flowee")){
            flowing = false;
        }
    }
    void FixedUpdate(){
        if (flowing){
            // Force scales with fixedDeltaTime. At 0.02 s and power 1000, the push is 20 per
            // step.
            rb.AddForce((wayPos - playerTrans.position).normalized * power * Time.fixedDeltaTime);
            // Clamping keeps the direction but caps the magnitude; a velocity of (0, 0, 15) with
            // maxSpeed 10 becomes (0, 0, 10).
            if(rb.velocity.magnitude > maxSpeed){
                rb.velocity = rb.velocity.normalized * maxSpeed;
            }
        }


    }

    void Start()
    {
        // The waypoint position is read only once, so moving the waypoint later does not change
        // the pull target.
        wayPos = wayPoint.transform.position;
        Renderer rend = this.gameObject.GetComponent<Renderer>();
        rend.enabled = false;
    }

}
