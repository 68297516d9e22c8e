/*
 * Watches the static score that BallDestroying increments. Once score exceeds blocksTilScreen, it
 * shows the input field and shareware screen and plays this object's sound.
 */
using UnityEngine;

public class FakeGameManager : MonoBehaviour
{
    public int blocksTilScreen;
    public GameObject originalBall;
    private Vector3 obPos;
    public GameObject ballPrefab; 
    public GameObject inputField;
    public GameObject sharewareScreen;
    private float cycle = 1;
    private float timer;
    public static int score;
    private AudioSource audioSource;

    void Start()
    {
        obPos = originalBall.transform.position;
        audioSource = this.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Strictly greater, so with blocksTilScreen 10 the screens appear on the 11th block;
        // resetting score to 0 stops this from firing again every frame.
        if (score > blocksTilScreen){
            inputField.SetActive(true);
            sharewareScreen.SetActive(true);
            audioSource.Play();
            score = 0;
        }
    }
}
