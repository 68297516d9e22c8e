/*
 * Decides when the third-person player may move, based on the static flags in LoadCrack. If either
 * visit flag is set, Start places the player at a fixed spot facing 180 degrees and enables
 * movement at once, and Update then does nothing. Otherwise Update waits for gameIsUnlocked, which
 * unlocks movement immediately, or crackedGeneral, which shows crackTro and unlocks only after an
 * eight-second delay. When that delay ends and firstPersonModeMotel_active is set, the
 * first-person controller is switched on as well.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class AttemptToAffectThirPersonController : MonoBehaviour
{
    /// <summary>
    /// Set once a flag check succeeds, so neither check runs again; both checks sit under the same
    /// test, so if both flags are true on one frame both branches run.
    /// </summary>
    private bool finished = false;
    public GameObject player;
    public GameObject crackTro;
    public GameObject firstPersonController;
    private float troDelayTimer = 0;
    private bool troDelaying = false;
    /// <summary>
    /// Assumes player carries a ThirdPersonUserControl component; the Start path and both Update
    /// paths in this class unlock through here.
    /// </summary>
    private void UnlockMovement() {
        player.gameObject.GetComponent<ThirdPersonUserControl>().enabled = true;
        Debug.Log("THirdPersonUser enabled");
    }
    void Start()
    {
        if (LoadCrack.koblihaEntered || LoadCrack.stenbergEntered){
            player.transform.position = new Vector3(-7.68f, .25f, 1.5f);
            player.transform.eulerAngles = new Vector3(0f, 180f, 0f);
            UnlockMovement();
        }

    }
    // Update is called once per frame
    void Update()
    {
        if (LoadCrack.koblihaEntered || LoadCrack.stenbergEntered){

        }
        else{
            if(!finished){
                if(LoadCrack.gameIsUnlocked){
                    Debug.Log("gameUnlocked checked");
                    finished = true;
                    UnlockMovement();
                    }
                if(LoadCrack.crackedGeneral){
                    Debug.Log("crackedGeneral checked");
                    finished = true;
                    troDelaying = true;
                    crackTro.SetActive(true);
                    }
                }
            if(troDelaying){
                troDelayTimer += Time.deltaTime;
                // Time.deltaTime is summed each frame, so the unlock happens on the first frame
                // after 8 seconds have passed since crackTro was shown.
                if(troDelayTimer > 8){
                    Debug.Log("timer still going");
                    troDelaying = false;
                    UnlockMovement();
                    if(LoadCrack.firstPersonModeMotel_active){
                        firstPersonController.SetActive(true);
                    }

                }
            }
        }

    }
}
