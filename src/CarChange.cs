/*
 * Runs a vehicle-selection screen in which the index activeObjectIdx chooses the visible vehicle,
 * the four stat bars and the displayed price. LeftFun and RightFun move the index and refresh that
 * display. Each frame, Update eases the attached object toward the vehicle, shows or hides the
 * arrows at the list ends, and sets the Buy/Select label from PlayerPrefs. Ownership ("VehicleN" =
 * 1) and cash ("TotalEarning") are kept in PlayerPrefs. SelectBtn either loads the level selection
 * for an owned vehicle or opens an unlock or insufficient-cash dialog, and UnlockOk then pays the
 * price and marks the vehicle owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarChange : MonoBehaviour
{
    [Header("Vehicle Selection Menu")]
    public Text totalEarningTxt;

    [Header("Vehicle Selection Menu")]
    public Text PriceTxt;
    public Vector3 cameraOffset;
    public GameObject rightButton;
    public GameObject leftButton;
    public GameObject insuficientCash;
    public GameObject selectButton;
    /// <summary>
    /// The order of vehicleList defines the index, and Price, Speed, Acceleration, Handle and Grip
    /// are read with that same index, so each needs at least as many entries in the same order.
    /// </summary>
    public Transform[] vehicleList;
    /// <summary>
    /// Entries 0 to 3 show speed, acceleration, handle and grip; each needs an Image and a first
    /// child holding a Text.
    /// </summary>
    public UnityEngine.UI.Image[] details;
    public int[] Price, Speed, Acceleration, Handle, Grip;
    public GameObject UnlockDialoge;
    public GameObject Loading;
    public static CarChange instance;


    Camera mainCamera;
    bool isLocked;
    bool isExit;
    [HideInInspector]
    public bool IsInsufficient;
    [HideInInspector]
    public bool IsUnlock;
    /// <summary>
    /// Zero-based, while PlayerPrefs keys count from one: index 2 reads "Vehicle3".
    /// </summary>
    public int activeObjectIdx = 0;

    void Awake()
    {
        // Runs on every scene load, so the first vehicle is always owned and index 0 never shows
        // "Buy".
        PlayerPrefs.SetInt("Vehicle1", 1);
        // Assigned in Awake, so the most recently awakened CarChange is the one reachable through
        // instance.
        instance = this;
    }

    void Start()
    {
        // Vehicle Status line

        details[0].GetComponent<Image>().fillAmount = (float)Speed[activeObjectIdx] / 100;
        details[0].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Speed[activeObjectIdx];
        details[1].GetComponent<Image>().fillAmount = (float)Acceleration[activeObjectIdx] / 100;
        details[1].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Acceleration[activeObjectIdx];
        details[2].GetComponent<Image>().fillAmount = (float)Handle[activeObjectIdx] / 100;
        details[2].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Handle[activeObjectIdx];
        details[3].GetComponent<Image>().fillAmount = (float)Grip[activeObjectIdx] / 100;
        details[3].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Grip[activeObjectIdx];

        totalEarningTxt.text = "$ " + PlayerPrefs.GetInt("TotalEarning");

        PriceTxt.text = "$" + Price[activeObjectIdx];

        // Volume starts at 1 and then follows "Sound": 1 mutes, and 0 (also the default when
        // unset) gives full volume.
        AudioListener.volume = 1;
        // Resets time to normal speed; the camera easing in Update scales by Time.deltaTime, which
        // is zero while timeScale is 0.
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        isLocked = false;

        if (PlayerPrefs.GetInt("Sound", 0) == 1)
        {
            AudioListener.volume = 0;
        }
        else if (PlayerPrefs.GetInt("Sound", 0) == 0)
        {
            AudioListener.volume = 1;
        }
    }

    void Update()
    {
        // Rewritten every frame, so a deduction made in UnlockOk shows up at once.
        totalEarningTxt.text = "$ " + PlayerPrefs.GetInt("TotalEarning");

        setLeftRightButtons(activeObjectIdx, 0, vehicleList.Length - 1);

        //Position camera between active object and the OffsetPosition
        transform.position = Vector3.Lerp(transform.position, vehicleList[activeObjectIdx].transform.position + -transform.forward * 15 + cameraOffset, Time.deltaTime * 5);
        // Rotation snaps to the vehicle, which also sets the forward direction used for the next
        // frame's target.
        transform.rotation = vehicleList[activeObjectIdx].transform.rotation;

        setLocks();
        // LockFree runs last, so its label and isLocked are what remain; for an index above 2 that
        // is "Buy" and locked.
        LockFree();
    }

    public void LeftFun()
    {
        ClickFun();
        // Nothing here bounds the index; it stays in range only because Update hides the left
        // arrow at index 0.
        activeObjectIdx--;
        // Every vehicle is hidden first so that only the chosen one stays visible.
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].gameObject.SetActive(false);
        }
        vehicleList[activeObjectIdx].gameObject.SetActive(true);

        details[0].GetComponent<Image>().fillAmount = (float)Speed[activeObjectIdx] / 100;
        details[0].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Speed[activeObjectIdx];
        details[1].GetComponent<Image>().fillAmount = (float)Acceleration[activeObjectIdx] / 100;
        details[1].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Acceleration[activeObjectIdx];
        details[2].GetComponent<Image>().fillAmount = (float)Handle[activeObjectIdx] / 100;
        details[2].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Handle[activeObjectIdx];
        details[3].GetComponent<Image>().fillAmount = (float)Grip[activeObjectIdx] / 100;
        details[3].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Grip[activeObjectIdx];


        PriceTxt.text = "$" + Price[activeObjectIdx];
    }

    public void RightFun()
    {
        ClickFun();
        // Like LeftFun, this relies on the right arrow being hidden at the last index.
        activeObjectIdx++;
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].gameObject.SetActive(false);
        }
        vehicleList[activeObjectIdx].gameObject.SetActive(true);

        details[0].GetComponent<Image>().fillAmount = (float)Speed[activeObjectIdx] / 100;
        details[0].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Speed[activeObjectIdx];
        details[1].GetComponent<Image>().fillAmount = (float)Acceleration[activeObjectIdx] / 100;
        details[1].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Acceleration[activeObjectIdx];
        details[2].GetComponent<Image>().fillAmount = (float)Handle[activeObjectIdx] / 100;
        details[2].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Handle[activeObjectIdx];
        details[3].GetComponent<Image>().fillAmount = (float)Grip[activeObjectIdx] / 100;
        details[3].transform.GetChild(0).GetComponent<Text>().text = string.Empty + Grip[activeObjectIdx];

        PriceTxt.text = "$" + Price[activeObjectIdx];
    }

    /// <summary>
    /// The max check runs after the min check, so with one vehicle (min equal to max) the right
    /// arrow ends hidden and the left one shown.
    /// </summary>
    void setLeftRightButtons(int number, int min, int max)
    {
        if (number == min)
        {
            leftButton.SetActive(false);
            rightButton.SetActive(true);
        }
        if (number == max)
        {
            rightButton.SetActive(false);
            leftButton.SetActive(true);
        }
        if (number != min && number != max)
        {
            rightButton.SetActive(true);
            leftButton.SetActive(true);
        }
    }

    void setLocks()
    {
        if (activeObjectIdx == 0 && PlayerPrefs.GetInt("Vehicle1") == 0)
        {
            selectButton.transform.GetChild(0).GetComponent<Text>().text = "Buy";
            isLocked = true;
        }
        else if (activeObjectIdx == 1 && PlayerPrefs.GetInt("Vehicle2") == 0)
        {
            selectButton.transform.GetChild(0).GetComponent<Text>().text = "Buy";
            isLocked = true;
        }
             else if (activeObjectIdx == 2 && PlayerPrefs.GetInt("Vehicle3") == 0)
        {
            selectButton.transform.GetChild(0).GetComponent<Text>().text = "Buy";
            isLocked = true;
        }
        else
        {
            selectButton.transform.GetChild(0).GetComponent<Text>().text = "Select";
            isLocked = false;

        }
    }

    void LockFree()
    {
        if (activeObjectIdx == 0 && PlayerPrefs.GetInt("Vehicle1") == 1)
        {
            selectButton.transform.GetChild(0).GetComponent<Text>().text = "Select";
            isLocked = false;
        }
        else if (activeObjectIdx == 1 && PlayerPrefs.GetInt("Vehicle2") == 1)
        {
            selectButton.transform.GetChild(0).GetComponent<Text>().text = "Select";
            isLocked = false;
        }
        else if (activeObjectIdx == 2 && PlayerPrefs.GetInt("Vehicle3") == 1)
        {
            selectButton.transform.GetChild(0).GetComponent<Text>().text = "Select";
            isLocked = false;
        }
        else
        {
            selectButton.transform.GetChild(0).GetComponent<Text>().text = "Buy";
            isLocked = true;
        }
    }

    public void SelectBtn()
    {
        ClickFun();
        print("Vehicle" + (activeObjectIdx + 1));

        // An owned vehicle stores its one-based number under "Vehicle" and opens the loading panel
        // before loading "Level Selection".
        if (PlayerPrefs.GetInt("Vehicle" + (activeObjectIdx + 1)) == 1)
        {
            PlayerPrefs.SetInt("Vehicle", activeObjectIdx + 1);
            Loading.SetActive(true);
            LoadingManager.instance.LoadLevel("Level Selection");
        }
        else if (PlayerPrefs.GetInt("Vehicle" + (activeObjectIdx + 1)) != 1)
        {
            // With 1200 earned and a price of 1000, the unlock dialog opens; with 800, the
            // insufficient-cash panel opens instead.
            if (PlayerPrefs.GetInt("TotalEarning") >= Price[activeObjectIdx])
            {
                IsUnlock = true;
                UnlockDialoge.SetActive(true);
                // Punches the scale of the dialog's first child to 1.3 in x and y, giving a bounce
                // as it appears.
                iTween.PunchScale(UnlockDialoge.transform.GetChild(0).gameObject, iTween.Hash("x", 1.3f, "y", 1.3f));
            }
            else if (PlayerPrefs.GetInt("TotalEarning") < Price[activeObjectIdx])
            {
                IsInsufficient = true;
                insuficientCash.SetActive(true);
                iTween.PunchScale(insuficientCash.transform.GetChild(0).gameObject, iTween.Hash("x", 1.3f, "y", 1.3f));
            }
        }
    }

    public void UnlockOk()
    {
        IsUnlock = false;
        ClickFun();
        // No balance check is made here; it depends on SelectBtn having opened this dialog only
        // when TotalEarning covered the price, so 1200 becomes 200.
        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - Price[activeObjectIdx]);
        PlayerPrefs.SetInt("Vehicle" + (activeObjectIdx + 1), 1);
        // Sets the label at once; Update's LockFree would also write it on the next frame from the
        // new key.
        selectButton.transform.GetChild(0).GetComponent<Text>().text = "Select";
        UnlockDialoge.SetActive(false);
    }
    public void UnlockNo()
    {
        IsUnlock = false;
        ClickFun();
        UnlockDialoge.SetActive(false);
    }
    public void InsufficientCashOk()
    {
        IsInsufficient = false;
        ClickFun();
        insuficientCash.SetActive(false);
    }

    public void Buy()
    {
        // Prices here are fixed at 1000 and 1500 for indices 1 and 2 rather than read from Price.
        if (activeObjectIdx == 1 && PlayerPrefs.GetInt("TotalEarning") >= 1000)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - 1000);
            PlayerPrefs.SetInt("Vehicle2", 1);
            // Update's LockFree rewrites isLocked to false on the next frame, because the key is
            // now 1.
            isLocked = true;
        }
        else if (activeObjectIdx == 2 && PlayerPrefs.GetInt("TotalEarning") >= 1500)
        {
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") - 1500);
            PlayerPrefs.SetInt("Vehicle3", 1);
            isLocked = true;
        }
        else
        {
            // Slides the panel to local x 0 with a bounce, and after a 3-second delay the second
            // tween slides it out to x -10000.
            iTween.MoveTo(insuficientCash, iTween.Hash("x", 0f, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.none, "islocal", true));
            iTween.MoveTo(insuficientCash, iTween.Hash("x", -10000f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "islocal", true, "delay", 3.0f));
        }
    }

    void ClickFun()
    {
    }

    public void Play()
    {
        ClickFun();
        // Uses isLocked as last set by Update, so an unowned vehicle never starts.
        if (!isLocked)
        {
            PlayerPrefs.SetInt("Vehicle", activeObjectIdx + 1);
            // Loads the scene directly, without showing the Loading panel that SelectBtn and Back
            // use.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Level Selection");
        }
    }

    public void Back()
    {
        ClickFun();
        // The panel is shown before LoadingManager starts loading "MainMenu".
        Loading.SetActive(true);
        LoadingManager.instance.LoadLevel("MainMenu");
    }
}
