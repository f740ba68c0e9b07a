/*
 * Applies stored rewards after a finished Unity rewarded ad and after in-app purchases, keeping
 * all state in PlayerPrefs. AdsLoader.FreeCash sets the FreeCash flag before the ad, and this
 * class consumes it. Purchases that set Purchasing to 1 stop AdsLoader from showing further ads.
 */
using UnityEngine;

public class OnRewardedComplete : MonoBehaviour
{
    #region SINGLETON INSTANCE
    public static OnRewardedComplete instance;
    #endregion

    #region START & AWAKE METHODS
    void Awake()
    {
        // Each Awake overwrites the static reference, so the most recently loaded instance is the
        // one reached.
        instance = this;
    }
    #endregion

    #region CUSTOM FUNCTIONS
    public void GiveReward()
    {
        #region UNLOCK NEW VEHICLE
        // At most one vehicle unlocks per reward: the first of LockedVehicle1 to LockedVehicle5
        // flagged 1 is cleared and its Vehicle key set to 1. For example, with 2 and 4 flagged,
        // only vehicle 2 unlocks now.
        if (PlayerPrefs.GetInt("LockedVehicle1", 0) == 1)
        {
            PlayerPrefs.SetInt("LockedVehicle1", 0);
            PlayerPrefs.SetInt("Vehicle1", 1);
        }
        else if (PlayerPrefs.GetInt("LockedVehicle2", 0) == 1)
        {
            PlayerPrefs.SetInt("LockedVehicle2", 0);
            PlayerPrefs.SetInt("Vehicle2", 1);
        }
        else if (PlayerPrefs.GetInt("LockedVehicle3", 0) == 1)
        {
            PlayerPrefs.SetInt("LockedVehicle3", 0);
            PlayerPrefs.SetInt("Vehicle3", 1);
        }
        else if (PlayerPrefs.GetInt("LockedVehicle4", 0) == 1)
        {
            PlayerPrefs.SetInt("LockedVehicle4", 0);
            PlayerPrefs.SetInt("Vehicle4", 1);
        }
        else if (PlayerPrefs.GetInt("LockedVehicle5", 0) == 1)
        {
            PlayerPrefs.SetInt("LockedVehicle5", 0);
            PlayerPrefs.SetInt("Vehicle5", 1);
        }
        #endregion

        #region FREE CASH
        // This check is independent of the vehicle chain, so one reward can both unlock a vehicle
        // and grant 100 cash.
        if (PlayerPrefs.GetInt("FreeCash", 0) == 1)
        {
            PlayerPrefs.SetInt("FreeCash", 0);
            if (PlayerPrefs.GetString("Mode") == "Night")
            {
                PlayerPrefs.SetInt("IsNight", 1);
                ModeSelection.instance.lockImage.SetActive(false);
            }
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 100);
        }
        #endregion
    }

    public void PurchaseDone(string name)
    {
        // Names must match exactly; any other name changes nothing.
        if (name == "Unlock All")
        {
            PlayerPrefs.SetInt("UnlockedLevel", 10);
            PlayerPrefs.SetInt("Purchasing", 1);
            GoogleMobileAdsDemoScript.instance.DestroyBanner();
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 20000);
            PlayerPrefs.SetInt("Vehicle1", 1);
            PlayerPrefs.SetInt("Vehicle2", 1);
            PlayerPrefs.SetInt("Vehicle3", 1);
            PlayerPrefs.SetInt("Vehicle4", 1);
            PlayerPrefs.SetInt("Vehicle5", 1);
            PlayerPrefs.SetInt("Vehicle6", 1);
            PlayerPrefs.SetInt("Vehicle7", 1);
            PlayerPrefs.SetInt("Vehicle8", 1);
        }
        else if (name == "Remove Ads")
        {
            PlayerPrefs.SetInt("Purchasing", 1);
            GoogleMobileAdsDemoScript.instance.DestroyBanner();
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 4000);
        }
        else if (name == "Get Coins")
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 2000);
        }
    }
    #endregion
}
