/*
 * Lowers a camera along direction while it keeps looking at player, until it reaches
 * targetAltitude. At that point it plays audioSource once and switches to walking forward toward
 * the player. Walking stops when the camera collides with an object tagged Player.
 */
using UnityEngine;

public class CameraDescent : MonoBehaviour
{
    public float speed;
    public float targetAltitude;
    public Transform player;
    public Vector3 direction = Vector3.down;
    private bool isMoving = true;
    private bool isWalking;
    public AudioSource audioSource;
    void OnCollisionEnter(Collision other){
        if (other.gameObject.CompareTag("Player")){
            Debug.Log("endgame");
            isWalking = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if(isMoving){
            this.transform.LookAt(player);
            // Translate works in local space and LookAt runs first, so direction is taken relative
            // to wherever the camera now faces.
            this.transform.Translate(direction * Time.deltaTime * speed);

            if(this.transform.position.y <= targetAltitude){
                isMoving = false;
                audioSource.Play();
                isWalking = true;
            }
        }

        if(isWalking){
            this.transform.LookAt(player);
            this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
    }
}
