using UnityEngine;

public class CameraFollow : MonoBehaviour
{

    public GameObject target;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Only rotates; position is left alone. target must be assigned.
        this.transform.LookAt(target.transform);
    }
}
