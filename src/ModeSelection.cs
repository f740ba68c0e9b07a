/*
 * Lets the player choose Day or Night mode and loads the matching scene. isDay and isNight record
 * the choice made by Start, Day and Night. Select reads them to write "Mode" as 0 or 1 and load
 * the scene through LoadingManager. Night is gated by "IsNight": while it is 0, Night shows a
 * no-internet notice when offline or calls AdsLoader's FreeCash when online, instead of selecting
 * night.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour
{
    private bool isDay;
    private bool isNight;

    public Image[] selectionImages;

    public GameObject lockImage;


    public GameObject Loading;

    public Text ModeCash;

    public static ModeSelection instance;
    void Awake()
    {
         instance = this;
         ModeCash.text = "$" + PlayerPrefs.GetInt("TotalEarning");

        // When night is already unlocked, Awake hides the lock image and shows selection image 1;
        // Start runs after Awake and switches the highlight back to image 0.
        if(PlayerPrefs.GetInt("IsNight" , 0) == 1 )
        {
            for (int i = 0; i < selectionImages.Length; i++)
        {
            selectionImages[i].gameObject.SetActive(false);
        }

        lockImage.SetActive(false);

        selectionImages[1].gameObject.SetActive(true);
        }
       
    }
    void Start()
    {
        // A "Sound" value of 1 mutes all audio and 0 plays at full volume; any other value leaves
        // the volume unchanged.
        if(PlayerPrefs.GetInt("Sound" , 0) == 1)
        {
            AudioListener.volume = 0f;
        }

        else if(PlayerPrefs.GetInt("Sound" , 0) ==0)
        {
            AudioListener.volume = 1f;
        }

        // Day is the default choice each time the screen starts, whatever "IsNight" holds.
        isDay = true;
        isNight = false;

        for (int i = 0; i < selectionImages.Length; i++)
        {
            selectionImages[i].gameObject.SetActive(false);
        }

        selectionImages[0].gameObject.SetActive(true);
    }

    void ClickFun()
    {
    

    }

    void Update()
    {
        ModeCash.text = "$" + PlayerPrefs.GetInt("TotalEarning");
    }

    public void Back()
    {
        ClickFun();
     Loading.SetActive(true);
     LoadingManager.instance.LoadLevel("Level Selection");

    }
    public void Day()
    {
        ClickFun();
        isDay = true;
        isNight = false;

        for (int i = 0; i < selectionImages.Length; i++)
        {
            selectionImages[i].gameObject.SetActive(false);
        }

        selectionImages[0].gameObject.SetActive(true);
        
    }
    public void Night()
    {
        ClickFun();


        // While night is locked, this tap never sets isNight, so Select still loads Day.
        if(PlayerPrefs.GetInt("IsNight" , 0) == 0)
        {
                 if (Application.internetReachability == NetworkReachability.NotReachable)
        {
           CashText.instance.Nointernet.gameObject.SetActive(true);
            // waitfortext hides the notice again after 2 seconds.
            StartCoroutine(waitfortext()); 
        }
        else
        {
            CashText.instance.Nointernet.gameObject.SetActive(false);

             PlayerPrefs.SetString("Mode" , "Night");


             AdsLoader.instance.FreeCash();
        }
           
        }

        else if(PlayerPrefs.GetInt("IsNight" , 0) == 1)
        {
            isDay = false;
            isNight = true;

        for (int i = 0; i < selectionImages.Length; i++)
        {
            selectionImages[i].gameObject.SetActive(false);
        }

        selectionImages[1].gameObject.SetActive(true);
        }

    
        
    }

      IEnumerator waitfortext()
    {
        // A real-time wait, so the delay is unaffected by Time.timeScale.
        yield return new WaitForSecondsRealtime(2f);
         CashText.instance.Nointernet.gameObject.SetActive(false);
    }
    public void Select()
    {

       ClickFun();
        
        // Start, Day and the unlocked Night branch each set exactly one of the two flags true, and
        // isDay is checked first.
        if(isDay)
        {
            PlayerPrefs.SetInt("Mode", 0);
            Loading.SetActive(true);
            LoadingManager.instance.LoadLevel("Day");
        }

        else if(isNight)
        {
            PlayerPrefs.SetInt("Mode", 1);
            Loading.SetActive(true);
            LoadingManager.instance.LoadLevel("Night");
        }
    }
}
