/*
 * Keeps this object on a rail by copying the target's position, offset by modifier, on each axis
 * whose flag is set, and leaving the other axes unchanged.
 */
using UnityEngine;

public class CameraRail : MonoBehaviour
{
    // Start is called before the first frame update

    public Transform target;
    public bool x;
    public bool y;
    public bool z;
    public float modifier;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Each axis re-reads the current position; with x and z set and modifier 2, a target at
        // (1, 5, 3) puts this object at (3, its own y, 5).
        if(x){
            Vector3 pos = this.transform.position;
            this.transform.position = new Vector3((target.transform.position.x + modifier), pos.y, pos.z);
        }
        if(y){
            Vector3 pos = this.transform.position;
            this.transform.position = new Vector3((pos.x), (target.transform.position.y + modifier), pos.z);
        }
        if(z){
            Vector3 pos = this.transform.position;
            this.transform.position = new Vector3((pos.x), pos.y, (target.transform.position.z + modifier));
        }

    }
}
