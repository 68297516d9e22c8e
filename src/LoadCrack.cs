/*
 * Reads data.json from StreamingAssets into RoundData records and turns the first record into
 * static progress flags for other scripts. Start keeps only the first LoadCrack that starts; it
 * loads and applies the file, and any later copy destroys its own game object. ApplyJsonInfo
 * compares the registration and crack strings with fixed values to set gameIsUnlocked, or
 * crackedGeneral together with firstPersonModeMotel_active, and activates chrissyMono in either
 * case. It also copies the two visit booleans into koblihaEntered and stenbergEntered.
 */
using System.IO;
using UnityEngine;

public class LoadCrack : MonoBehaviour
{

    /// <summary>
    /// Static, so the first instance stays registered across scene loads; nothing in this class
    /// resets it.
    /// </summary>
    private static LoadCrack loadCrackSingleton;
    public static bool gameIsUnlocked;
    public static bool crackedGeneral;
    public static bool firstPersonModeMotel_active;
    public static bool koblihaEntered;
    public static bool stenbergEntered;


    public GameObject chrissyMono;
    private RoundData[] allRoundData;
    private string jsonFileName = "data.json";

    private void LoadGameData(){

        string filePath = Path.Combine(Application.streamingAssetsPath, jsonFileName);

        // If the file is missing, the code only logs, and allRoundData stays null, which
        // ApplyJsonInfo treats as nothing to apply.
        if(File.Exists(filePath)){

            string dataAsJson = File.ReadAllText(filePath);
            GameData loadedData = JsonUtility.FromJson<GameData>(dataAsJson);                      
            allRoundData = loadedData.allRoundData;  

        }
        else{
            
            Debug.Log("cannot load gamedata");
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        if(loadCrackSingleton == null){
            loadCrackSingleton = this;
            LoadGameData();
            ApplyJsonInfo();            
        }
        else{
            Destroy(this.gameObject);
        }

    }

    public void ApplyJsonInfo(){
        if (allRoundData == null || allRoundData.Length == 0){
            return;
        }
        // Only the first record is read, and these checks only ever set flags to true, never back
        // to false.
        if (allRoundData[0].registration == "115G79"){
            gameIsUnlocked = true;
            chrissyMono.SetActive(true);
        }
        if (allRoundData[0].crack == "2ipp32r00"){
            crackedGeneral = true;
            firstPersonModeMotel_active = true;
            chrissyMono.SetActive(true);
        }
        if (allRoundData[0].kobliha == true){
            koblihaEntered = true;
            Debug.Log("LoadCrack.koblihaEntered = true;");
        }
        if (allRoundData[0].stenberg == true){
            stenbergEntered = true;
            Debug.Log("LoadCrack.stenbergEntered = true;");
        }
    }
}
