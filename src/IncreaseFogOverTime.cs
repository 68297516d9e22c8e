/*
 * Switches global fog density between fogDensityUnderWater and the density that was set when Start
 * ran. The choice depends on whether camera is below or above waterUnderside. currentDensity
 * remembers the last value written, so RenderSettings is only changed when the camera crosses the
 * surface.
 */
using UnityEngine;

public class IncreaseFogOverTime : MonoBehaviour
{
    // Start is called before the first frame update
    private float currentDensity;
    private float timer;
    public float fogDensityUnderWater = 0.02f;
    private float startingDensity;
    public Transform camera;
    public Transform waterUnderside;

    void Start()
    {
        startingDensity = RenderSettings.fogDensity;
    }

    // Update is called once per frame
    void Update()
    {

        // Both comparisons are strict, so the density is left as it is while the camera is exactly
        // level with the water.
        if (camera.position.y < waterUnderside.position.y && currentDensity != fogDensityUnderWater){
            currentDensity = fogDensityUnderWater;
            RenderSettings.fogDensity = fogDensityUnderWater;
        }
        if (camera.position.y > waterUnderside.position.y && currentDensity != startingDensity){
            currentDensity = startingDensity;
            RenderSettings.fogDensity = startingDensity;           
        }
    }
}
