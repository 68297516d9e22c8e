/*
 * Plays voice lines from this object's AudioSource. On a first visit it plays first after delay
 * seconds and second after another delay, then sets notFirstScene. When notFirstScene is already
 * true, whether from a LoadCrack visit flag in Start or from an earlier instance finishing its
 * second line, this instance skips both lines. Instead it plays a random catCalls clip after a
 * wait of 6 to 20 seconds and draws a new wait each time.
 */
using UnityEngine;

public class ChrissyMonologue : MonoBehaviour
{
    private AudioSource audioSource;
    public AudioClip first;
    private bool playedFirst = false;
    public AudioClip second;
    private bool playedSecond = false;
    public float delay;
    private float timer = 0;

    public AudioClip[] catCalls;

    private float timerCatCall;
    /// <summary>
    /// Static, so the value carries across scene loads and is shared by every instance.
    /// </summary>
    public static bool notFirstScene = false;

    private void RandomTime(){
    timerCatCall = Random.Range(6f, 20f);  
    }

    void Start()
    {
        audioSource = this.gameObject.GetComponent<AudioSource>();
        RandomTime();
        if(LoadCrack.stenbergEntered){
            notFirstScene = true;
        }
        if(LoadCrack.koblihaEntered){
            notFirstScene = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // One timer serves every phase and is reset to 0 after each clip, so each wait counts from
        // when the previous clip started.
        timer += Time.deltaTime;

        if(!playedFirst){
            if(!notFirstScene){
                if(timer > delay){
                    timer = 0;
                    playedFirst = true;
                    audioSource.clip = first;
                    audioSource.Play();
                }
            }
            else{
                if(timer > timerCatCall){
                    timer = 0;
                    RandomTime();
                    int rand = Random.Range(0, catCalls.Length);
                    Debug.Log("random catcall" + rand);
                    audioSource.clip = catCalls[rand];
                    audioSource.Play();
                }
            }
        }

        // Runs only after first has played; with delay 5, first starts at about 5 s and second
        // about 5 s after that.
        if(playedFirst && !playedSecond && timer > delay){
            timer = 0;
            playedSecond = true;
            audioSource.clip = second;
            audioSource.Play();
            notFirstScene = true;
        }
    }
}
