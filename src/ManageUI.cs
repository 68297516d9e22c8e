/*
 * Hides five tagged UI objects when the scene starts. The lookups run in Awake, before Start
 * deactivates the objects, because FindGameObjectWithTag finds only active objects. Each tag must
 * exist in the scene, or the matching SetActive call in Start is made on null.
 */
using UnityEngine;

public class ManageUI : MonoBehaviour
{
    private GameObject _canvas_image;
    private GameObject imageUI;
    private GameObject _canvas;
    private GameObject _panel;
    private GameObject textObject;
    void Awake()
    {
        _canvas_image = GameObject.FindGameObjectWithTag("Canvas_Image");
        imageUI = GameObject.FindGameObjectWithTag("ImageUI");
        _canvas = GameObject.FindGameObjectWithTag("Canvas");
        _panel = GameObject.FindGameObjectWithTag("Panel");
        textObject = GameObject.FindGameObjectWithTag("TextObject");
    }

    // Start is called before the first frame update
    void Start()
    {
        _canvas_image.SetActive(false);
        imageUI.SetActive(false);
        textObject.SetActive(false);
        _panel.SetActive(false);
        _canvas.SetActive(false);
        
    }
}
