using UnityEngine;

public class BillboardSprite : MonoBehaviour
{
    // Start is called before the first frame update
    private Transform player;
    /// <summary>
    /// An object tagged Player must exist when Start runs.
    /// </summary>
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Turns every frame to face the player.
        this.transform.LookAt(player);
    }
}
