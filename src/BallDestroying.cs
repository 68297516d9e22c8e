/*
 * Drives a ball in a small block-breaking game. Hitting an object tagged Block destroys it, plays
 * a sound and adds one to the static FakeGameManager.score, while hitting a Paddle plays the
 * paddle's own AudioSource. Holding Jump pushes the ball upward. If the ball falls more than 1.02
 * units below where it started, it spawns a fresh ballPrefab at that starting point and destroys
 * itself.
 */
using UnityEngine;

public class BallDestroying : MonoBehaviour
{

    private AudioSource audioSource;
    public AudioClip[] clips;
    /// <summary>
    /// Starts at 0, so the first block hit plays clips[0]; every later hit plays the index picked
    /// at random after the previous hit.
    /// </summary>
    private int clipChoice;
    public float jumpPower = 1;
    public GameObject ballPrefab;
    private Rigidbody rb;
    private Vector3 startingPos;


    void OnCollisionEnter(Collision o){
        if(o.gameObject.CompareTag("Block")){
        Destroy(o.gameObject);
        audioSource.clip = clips[clipChoice];
        audioSource.Play();
        FakeGameManager.score += 1;
        Debug.Log("score==" + FakeGameManager.score);
        clipChoice = Random.Range(0, clips.Length);
        }
        if(o.gameObject.CompareTag("Paddle")){
            AudioSource audio = o.gameObject.GetComponent<AudioSource>();
            audio.Play();
        }
    }




    void Start()
    {
            audioSource = this.gameObject.GetComponent<AudioSource>();
            rb = this.gameObject.GetComponent<Rigidbody>();
            startingPos = this.transform.position;
    }


    void Update()
    {
        if(Input.GetAxis("Jump") != 0){
            rb.AddForce(Vector3.up * jumpPower);
        }
        if(this.transform.position.y < startingPos.y - 1.02f){
            Instantiate(ballPrefab, startingPos, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
