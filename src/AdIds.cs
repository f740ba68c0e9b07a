using UnityEngine;

public class AdIds : MonoBehaviour
{
    public static AdIds _instance;

    // Placeholders: the ad networks' keys are set in the inspector.
    public string ironSourceID = "IRONSOURCE_APP_KEY";
    public string UnityAdId = "UNITY_GAME_ID";

    void Awake()
    {
        _instance = this;
    }
}
