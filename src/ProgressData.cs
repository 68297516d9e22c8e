/*
 * Serializable shapes for JsonUtility: GameData wraps the array of RoundData records that
 * LoadCrack reads from data.json.
 */
using UnityEngine;

[System.Serializable]
public class RoundData{
    public bool stenberg;
    public bool kobliha;
    public string registration;
    public string crack;
    public int number;
    public string name;
}
[System.Serializable]
public class GameData{

    public RoundData[] allRoundData;
}
