/*
 * Builds the result screen once when the scene opens. It reads the outcome stored under the
 * GameOver pref, shows the matching panel, unlocks the next level after a win, adds this round's
 * earning to the running total and prints the round's time and earning. Its buttons show an ad on
 * Android and iOS, play a click and load the next scene through LoadingManager. It relies on the
 * gameplay scene having written the Level, Earning, Time and GameOver prefs first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{

    public GameObject crash;
    public GameObject timeUp;
    public GameObject levelComplete;
    public GameObject loading;
    public GameObject nextButton;
    public GameObject restartButton;
    public Text totalEarningTxt;
    public Text timeTxt;
    int totalEarning;
    int levelpref;
    public AudioSource source;
    public AudioClip clip;

    private void Awake()
    {
        levelpref = PlayerPrefs.GetInt("Level");
    }

    // Start is called before the first frame update
    void Start()
    {
        // Restores normal time in case the previous scene left it scaled, so time-based UI here
        // runs.
        Time.timeScale = 1f;

        if (PlayerPrefs.GetString("GameOver") == "LevelCompleted")
        {
            // The next level unlocks only when the highest unlocked level was just completed, so
            // replaying an earlier level unlocks nothing. For example, finishing level 3 with
            // UnlockedLevel 3 sets it to 4. Level 10 is the last, so finishing it unlocks nothing.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level") && PlayerPrefs.GetInt("Level") < 10)
            {
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            }

            // Below level 10 the Next button is enabled and fully opaque. At level 10 it is greyed
            // to half alpha and disabled. Levels above 10 leave it untouched.
            if (PlayerPrefs.GetInt("Level") < 10)
            {
                nextButton.GetComponent<Button>().interactable = true;
                nextButton.GetComponent<bubbleEffect>().enabled = true;
                nextButton.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                levelComplete.SetActive(true);
            }

            if (PlayerPrefs.GetInt("Level") == 10)
            {
                levelComplete.SetActive(true);
                nextButton.GetComponent<Button>().interactable = false;
                nextButton.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                nextButton.GetComponent<bubbleEffect>().enabled = false;
            }
        }

        // Only the lose outcomes enable the restart button's effect. A completed level leaves it
        // as the scene set it.
        if (PlayerPrefs.GetString("GameOver") == "TimeUp")
        {
            restartButton.GetComponent<bubbleEffect>().enabled = true;
            timeUp.SetActive(true);
        }

        else if (PlayerPrefs.GetString("GameOver") == "Crash")
        {
            restartButton.GetComponent<bubbleEffect>().enabled = true;
            crash.SetActive(true);
        }

        // A Sound value of 1 mutes here. A missing key defaults to 0, which gives full volume.
        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            AudioListener.volume = 0;
        }

        else if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            AudioListener.volume = 1;
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Adds the round's earning to the stored total each time Start runs. For example, a total
        // of 500 and an earning of 120 store 620.
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);

        timeTxt.text = PlayerPrefs.GetInt("Time") + " Sec";
        // Shows the round's earning, not the new total.
        totalEarningTxt.text = "$ " + PlayerPrefs.GetInt("Earning");
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region nextback
    public void NextBtnFun()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdsLoader.instance.GameOverNext_Ads();
        }
        source.PlayOneShot(clip, 1f);
        // Next returns to Level Selection rather than loading a level. On level 10 it only plays
        // the ad and the click.
        if (PlayerPrefs.GetInt("Level") < 10)
        {
            loading.SetActive(true);
            PlayerPrefs.SetString("GamePlay", "Game");
            LoadingManager.instance.LoadLevel("Level Selection");
            PlayerPrefs.SetInt("ShowRateUsPanel", 1);
        }
    }
    #endregion

    #region restart
    public void RestartBtnFun()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdsLoader.instance.GameOverRestart_Ads();
        }
        source.PlayOneShot(clip, 1f);
        loading.SetActive(true);
        // A Mode of 0 reloads the Day scene and 1 reloads the Night scene. A missing key counts as
        // 0.
        if (PlayerPrefs.GetInt("Mode", 0) == 0)
        {
            LoadingManager.instance.LoadLevel("Day");
        }

        else if (PlayerPrefs.GetInt("Mode", 0) == 1)
        {
            LoadingManager.instance.LoadLevel("Night");
        }
    }
    #endregion

    #region Home
    public void HomeBtnFun()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdsLoader.instance.GameOverHome_Ads();
        }
        source.PlayOneShot(clip, 1f);
        loading.SetActive(true);
        PlayerPrefs.SetString("GamePlay", "Game");
        LoadingManager.instance.LoadLevel("MainMenu");
    }
    #endregion
}
