/*
 * Changes this object's Light to a random entry of colors whenever its timer runs out. The first
 * wait is frequency seconds. With splattered set, every wait stays at frequency; otherwise each
 * new wait is drawn between 0.01 and frequency seconds.
 */
using UnityEngine;

public class FlickerLight : MonoBehaviour
{
    public bool splattered;
    private Light light;
    public Color[] colors;
    public float frequency = 1;
    private float timer_length;
    private float timer;

    void ResetTimer(){
        timer = 0;
        if(!splattered){
            timer_length = Random.Range(0.01f, frequency);
        }
        }
    void ChangeColor(){
        // The integer form of Random.Range excludes its upper bound, so the index always falls
        // inside colors.
        int choice = Random.Range(0, colors.Length);
        light.color = colors[choice];

    }
    

    // Start is called before the first frame update
    void Start()
    {
        light = gameObject.GetComponent<Light>();
        timer_length = frequency;
    }

    // Update is called once per frame
    void Update()
    {
    timer += Time.deltaTime;

    if(timer > timer_length){
        ResetTimer();
        ChangeColor();
    }
    }
}
