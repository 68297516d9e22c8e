using UnityEngine;

public class SimpleMovement : MonoBehaviour
{
    public float speed;
    public Vector3 direction = Vector3.up;
    public bool isMoving = true;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Translate moves in local space by default. isMoving is public so trigger scripts can
        // start it.
        if(isMoving) this.transform.Translate(direction * Time.deltaTime * speed);
    }
}
