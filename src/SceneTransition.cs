/*
 * Fades a curtain's material alpha and, when fading in, loads a scene afterwards. Update runs each
 * fade in three stages: a pre-delay, a change of alpha by speed per second, and a post-delay. With
 * fadeInOrOut false, the curtain starts opaque and clears by itself at scene start. With
 * fadeInOrOut true, it starts clear and waits for StartFade, which GoToSpecificScene calls after
 * SetSceneToLoad; it then darkens and loads sceneToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneTransition : MonoBehaviour
{

    public GameObject curtain;
    private Renderer rend;
    private float alpha;
    private Color updatedColor;
    private Material material;
    /// <summary>
    /// True means fade to opaque and then load a scene; false means fade to clear with no scene
    /// load.
    /// </summary>
    public bool fadeInOrOut = false;
    private bool fading = false;
    private bool preDelaying = false;
    private bool postDelaying = false;
    public float postDelay = 1;
    public float preDelay = 1;
    /// <summary>
    /// Shared by the pre-delay and the post-delay, and zeroed when each one ends, so the two are
    /// timed separately.
    /// </summary>
    private float timer = 0;
    public float speed = 0.01f;
    private string sceneToLoad;
    public float totalTimeExpected;

    public void SetSceneToLoad(string sceneName){
        sceneToLoad = sceneName;
    }

    public void StartFade(){
        preDelaying = true;
    }


    void FadeIn(){
        // Update checks the limit before calling this, so the fade takes one more step on the
        // frame it stops and alpha ends slightly past 1.
        alpha += Time.deltaTime * speed;
        updatedColor = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, alpha);
        material.color = updatedColor;
    }
    void FadeOut(){
        alpha -= Time.deltaTime * speed;
        updatedColor = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, alpha);
        material.color = updatedColor;
    }


    /// <summary>
    /// The value is computed in Start and replaces any inspector value, so before Start runs this
    /// returns whatever was set there.
    /// </summary>
    public float GetEstimatedTime(){
        return totalTimeExpected;
    }

    void Start()
    {
        // For example, speed 0.01 with both delays at 1 gives 100 + 1 + 1 = 102.
        totalTimeExpected = ((1 / speed) + preDelay + postDelay);
        rend = curtain.GetComponent<Renderer>();
        material = rend.material;
        if(fadeInOrOut == true){
            alpha = 0;
            updatedColor = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, alpha);
            material.color = updatedColor;
        }
        if(fadeInOrOut == false){
            alpha = 1;
            updatedColor = new Color(rend.material.color.r, rend.material.color.g, rend.material.color.b, alpha);
            material.color = updatedColor;
            StartFade();
        }
    }

    // Update is called once per frame
    void Update()
    {

    if(preDelaying){
        timer += Time.deltaTime;
        if(timer> preDelay){
            timer = 0;
            fading = true;
            preDelaying = false;
        }
    }

    if(fading){
        if(fadeInOrOut){
            if (alpha >= 1){
                fading = false;
                postDelaying = true;
            }
            FadeIn();
        }
        if(!fadeInOrOut){
            if(alpha <= 0){
                fading = false;
                postDelaying = true;
            }
            FadeOut();
        }
    }

    if(postDelaying){
        timer += Time.deltaTime;
        if(timer > postDelay){
            timer = 0;
            postDelaying = false;
            Debug.Log("postdelay is over");
            // Only a fade-in loads a scene; a fade-out simply ends with the curtain clear.
            if (fadeInOrOut){
                SceneManager.LoadScene(sceneToLoad);
            }
        }
    }


    }
}
