using UnityEngine;

/// <summary>
/// Moves the paddle sideways only; y and z stay at their start values.
/// </summary>
public class PaddleMovement : MonoBehaviour
{

    private Rigidbody rb;
    public float power = 0.1f;
    private Transform trans;
    private Vector3 startingPos;
    // Start is called before the first frame update
    void Start()
    {
        rb = this.gameObject.GetComponent<Rigidbody>();
        trans = this.gameObject.GetComponent<Transform>();
        startingPos = trans.position;
    }

    // Update is called once per frame
    void Update()
    {

        if(Input.GetAxis("Horizontal") != 0){
        // Each frame moves by the axis value times power. For example, axis 1 and power 0.1 move
        // 0.1 units per frame.
        trans.position = new Vector3((trans.position.x + (Input.GetAxis("Horizontal") * power)), startingPos.y, startingPos.z);
        }

    }
}
