/*
 * Runs the main menu. It shows the stored "TotalEarning" every frame and shows UnlockDialoge only
 * when "GamePlay" is "Game". It also gates the privacy panel on the "Privacy" key, which becomes 1
 * once the player accepts or opens the policy link. Play shows Loading and loads the Truck
 * Selection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject Loading;
	public GameObject PrivacyPolicy;
	

	public static MainMenu instance;

	public GameObject UnlockDialoge;
	public Text EarningText;

    void OnEnable()
    {
		 Screen.sleepTimeout = SleepTimeout.NeverSleep;
        EarningText.text = "$" + PlayerPrefs.GetInt("TotalEarning");

        if(PlayerPrefs.GetString("GamePlay") == "Game")
       {
           UnlockDialoge.SetActive(true);
       }
       else if(PlayerPrefs.GetString("GamePlay") != "Game")
       {
           UnlockDialoge.SetActive(false);
       }
    }
    void Awake()
    {
        instance = this;

        
    }

	void Start()
	{
		// A value of 0 means the policy has not been accepted, so the panel opens and CashText's
		// Privacy flag is raised; values other than 0 and 1 leave the panel as it is.
		if(PlayerPrefs.GetInt("Privacy") == 0)
		{
			PrivacyPolicy.SetActive(true);

			CashText.instance.Privacy = true;
		}

		if(PlayerPrefs.GetInt("Privacy") == 1)
		{
			PrivacyPolicy.SetActive(false);
		}
	
	}
	void Update()
	{
		EarningText.text = "$" + PlayerPrefs.GetInt("TotalEarning");
	}
    public void Play()
    {
		
        AdsLoader.instance.MainMenuStart_Ads();
		Loading.SetActive(true);
        LoadingManager.instance.LoadLevel("Truck Selection");
    }

    public void RateUs()
    {
		// Opens the store listing built from this app's own identifier.
		Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.identifier);
	
    }


    public void VisitWeb()
    {
        Application.OpenURL("https://privacy.example/policy");
		// Opening the link counts as acceptance, but unlike AcceptFunc it neither hides the panel
		// nor clears CashText's flag.
		PlayerPrefs.SetInt("Privacy" , 1);
    }

	public void PrivacyPolicyOpen()
	{
		CashText.instance.Privacy = true;

		PrivacyPolicy.SetActive(true);
	}

	public void AcceptFunc()
	{
		CashText.instance.Privacy = false;
		PrivacyPolicy.SetActive(false);
		PlayerPrefs.SetInt("Privacy" , 1);
	}

}
