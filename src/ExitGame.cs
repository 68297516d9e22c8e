using UnityEngine;

public class ExitGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Falling below y -300 quits. Application.Quit is ignored in the editor.
        if (this.transform.position.y < -300){
            Application.Quit();
        }
    }
}
