/*
 * Drives the level-select screen. Chapter panels slide in and out sideways, and level buttons
 * unlock up to the stored "UnlockedLevel". Picking an unlocked level types its objective, enables
 * Play and stores the choice under "Level". The count field holds the index of the chapter on
 * screen; OnEnable, LeftFun and RightFun all share it and keep the arrow buttons' interactable
 * state in step with it. Play and Back show the Loading object and hand the scene change to
 * LoadingManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelSelection : MonoBehaviour
{
    public GameObject UnlockDialoge;

    public GameObject Loading;

    public GameObject[] LevelBtns;
    public string[] ObjectivesOfMission;
    public Typing1 MissionDescription;
    public GameObject LockDialoge;
    public GameObject[] chapters;


    string message;
    public float letterPause = 0.0001f;
   Text textComp;
	int TotalChar;
    int count;
    int i;
    public bool IsLocked;


    public static LevelSelection instance;
    public GameObject Leftbtn;
    public GameObject rightbtn;
    public Button play;
    public Text LevelCashText;

    void OnEnable()
    {
          // Stops the screen dimming while this menu is open.
          Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
       // UnlockDialoge is shown only when the stored value is exactly "Game", and is hidden
       // otherwise.
       if(PlayerPrefs.GetString("GamePlay") == "Game")
       {
           UnlockDialoge.SetActive(true);
       }
       else if(PlayerPrefs.GetString("GamePlay") != "Game")
       {
           UnlockDialoge.SetActive(false);
       }

       instance = this;


        LevelCashText.text = "$" + PlayerPrefs.GetInt("TotalEarning");


        for(int i = 0; i < chapters.Length; i++)
        {
            // Every chapter is parked 2000 units to the right, then the one at index count springs
            // to the centre; count keeps its value between enables.
            chapters[i].transform.localPosition = new Vector3(2000, 0, 0);
        }

        LeanTween.move(chapters[count].GetComponent<RectTransform>(), Vector3.zero, 1f).setIgnoreTimeScale(true).setEaseSpring();

       play.interactable = false;

        // A first run reads 0 here, so level 1 is unlocked by default and the indexing below
        // starts at 1.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
        }

        // Child 0 of each unlocked button is hidden; with UnlockedLevel = 3, buttons 0 to 2 are
        // changed.
        for (int i = 0; i < PlayerPrefs.GetInt("UnlockedLevel"); i++)
        {
            LevelBtns[i].transform.GetChild(0).gameObject.SetActive(false);
        }

        // Only the last unlocked button, index UnlockedLevel - 1, gets its BubbleFast component
        // enabled.
        LevelBtns[PlayerPrefs.GetInt("UnlockedLevel") - 1].GetComponent<BubbleFast>().enabled = true;

        Leftbtn.GetComponent<Button>().interactable = false;
    }

    public void LeftFun()
    {
        // Moves back one chapter: the current panel leaves to x = 2000 and the previous one
        // springs in; at index 0 nothing moves.
        if(count > 0)
        {
            count--;
            LeanTween.move(chapters[ count+1].GetComponent<RectTransform>(), new Vector3(2000,0,0), 0.5f).setIgnoreTimeScale(true).setEaseSpring();
        LeanTween.move(chapters[count].GetComponent<RectTransform>(), new Vector3(0,0,0), 0.5f).setIgnoreTimeScale(true).setEaseSpring();
        rightbtn.GetComponent<Button>().interactable = true;
        }
        // At the first chapter the left arrow is disabled; for example, going from count 1 to 0
        // disables left and leaves right enabled.
        if(count < 1)
        {
            Leftbtn.GetComponent<Button>().interactable = false;
            rightbtn.GetComponent<Button>().interactable = true;
        }
        
     
    }

    

    public void RightFun()
    {
        // Mirror of LeftFun: the outgoing panel leaves to x = -2000, so earlier chapters wait
        // off-screen left and later ones stay at +2000.
        if(count < chapters.Length - 1)
        {
            count++;
            LeanTween.move(chapters[count-1].GetComponent<RectTransform>(), new Vector3(-2000,0,0), 0.5f).setIgnoreTimeScale(true).setEaseSpring();
        LeanTween.move(chapters[count].GetComponent<RectTransform>(), new Vector3(0,0,0), 0.5f).setIgnoreTimeScale(true).setEaseSpring();
        Leftbtn.GetComponent<Button>().interactable = true;
        }
        // With three chapters, reaching count 2 disables the right arrow.
        if(count == chapters.Length-1)
        {
            Leftbtn.GetComponent<Button>().interactable = true;
            rightbtn.GetComponent<Button>().interactable = false;
        }
        
    }

    public void LevelNo(int Levelno)
    {
        // Levels are 1-based; a level above UnlockedLevel opens the lock dialog instead.
        if (Levelno <= PlayerPrefs.GetInt("UnlockedLevel"))
        {
            //This will set all the Buttons to Small Scale
            for (int i = 0; i < PlayerPrefs.GetInt("UnlockedLevel"); i++)
            {
                // Resets scale and BubbleFast on every unlocked button, so only the chosen one,
                // Levelno - 1, animates afterwards.
                LevelBtns[i].transform.localScale = new Vector3(1, 1, 1);
                this.transform.localScale = new Vector3(1, 1, 1);
                if (LevelBtns[i].GetComponent<BubbleFast>())
                {
                    LevelBtns[i].GetComponent<BubbleFast>().enabled = false;
                }
            }

            LevelBtns[Levelno - 1].GetComponent<BubbleFast>().enabled = true;

             // The objective text uses the same 1-based mapping, ObjectivesOfMission[Levelno - 1].
             MissionDescription.Typer(ObjectivesOfMission[Levelno-1], 0.4f);
           
            play.GetComponent<Button>().interactable = true;

            // Play stays disabled after OnEnable until this branch has run at least once.
            PlayerPrefs.SetInt("Level", Levelno);

            Debug.Log("Level Loaded");
        }
        else
        {
            IsLocked = true;
              LockDialoge.SetActive(true);
             iTween.PunchScale(LockDialoge.transform.GetChild(0).gameObject, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1f));
        }
    }

    /// <summary>
    /// Closes the lock dialog and clears IsLocked, undoing LevelNo's locked branch.
    /// </summary>
    public void LockOk()
    {
        LockDialoge.SetActive(false);
        IsLocked = false;
    }

    //Buttons Functions

    public void Playbtn()
    {
              
                Loading.SetActive(true);
            LoadingManager.instance.LoadLevel("Mode Selection");

    }

    public void Back()
    {
        // Writing "NotGame" keeps UnlockDialoge hidden the next time this screen or MainMenu
        // enables.
        PlayerPrefs.SetString("GamePlay", "NotGame");
        Loading.SetActive(true);
        LoadingManager.instance.LoadLevel("Truck Selection");
    }

    void Update()
    {
        // Refreshed every frame, so changes to "TotalEarning" while the screen is open show at
        // once.
        LevelCashText.text = "$" + PlayerPrefs.GetInt("TotalEarning");
    }
}
