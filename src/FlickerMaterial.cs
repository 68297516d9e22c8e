/*
 * Swaps this object's Renderer material for a random entry of materials each time its timer runs
 * out. The first interval is frequency seconds. With splattered set, every interval stays at
 * frequency; otherwise each new one is drawn between 0.01 and frequency seconds.
 */
using UnityEngine;

public class FlickerMaterial : MonoBehaviour
{
    public bool splattered;
    private Renderer rend;
    public Material[] materials;
    public float frequency = 1;
    private float timer_length;
    private float timer;

    void ResetTimer(){
        timer = 0;
        if(!splattered){
            timer_length = Random.Range(0.01f, frequency);
        }
        }
    void ChangeMaterial(){
        // The integer form of Random.Range excludes its upper bound, so rand is a valid index into
        // materials.
        int rand = Random.Range(0, materials.Length);
        rend.material = materials[rand];

    }
    

    // Start is called before the first frame update
    void Start()
    {
        rend = gameObject.GetComponent<Renderer>();
        timer_length = frequency;
    }

    // Update is called once per frame
    void Update()
    {
    timer += Time.deltaTime;

    if(timer > timer_length){
        ResetTimer();
        ChangeMaterial();
    }
    }
}
