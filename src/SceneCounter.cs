/*
 * Marks a visit by setting LoadCrack.koblihaEntered or stenbergEntered to true in Start when the
 * matching checkbox is on. The motel scripts then read those flags to choose cameras, spawn points
 * and scenes.
 */
using UnityEngine;

public class SceneCounter : MonoBehaviour
{
    public bool kobliha;
    public bool stenberg;
    public bool motel;
    void Start()
    {
        if(kobliha){
            LoadCrack.koblihaEntered = true;
            Debug.Log("LoadCrack.kobEntered =" + LoadCrack.koblihaEntered + " Scene Counter");
        }
        if(stenberg){
            LoadCrack.stenbergEntered = true;
            Debug.Log("LoadCrack.stenbergEntered" + LoadCrack.stenbergEntered + " Scene Counter");
        }

    }


    void Update()
    {

    }
}
