using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RegistrationCode : MonoBehaviour
{

    private InputField inputField;
    public GameObject chrissyMonologue;

    public GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        inputField = this.gameObject.GetComponent<InputField>();
        // Checks on every keystroke, so it unlocks as soon as the whole text matches exactly, case
        // included.
        inputField.onValueChanged.AddListener(delegate {ValueChangeCheck(); });
    }

    public void ValueChangeCheck(){
        Debug.Log("Value changed to " + inputField.text);
        //player input change to Crack is unlocked object and then the game can be played!
        if(inputField.text == "RalphRocks"){
            LoadCrack.gameIsUnlocked = true;
            chrissyMonologue.SetActive(true);
            // The field removes itself once the code is accepted, so the check cannot fire again.
            Destroy(this.gameObject);
        }
    }
}
