using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ends the driving run and stores its result for GameOver: "Crash" once gameOver is set,
/// "LevelCompleted" once isGameCompleted is set, "TimeUp" when levelTime runs out before the end
/// point is reached.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    public GameObject controls;
    public GameObject gameFailed;
    public GameObject gameCompleted;
    public Text earningText;
    public float levelTime = 120f;

    [HideInInspector]
    public bool gameOver;
    [HideInInspector]
    public bool isGameCompleted;
    [HideInInspector]
    public bool IsComplete;

    float runTime;
    bool ended;

    void Awake()
    {
        instance = this;
        // A failed run adds nothing to the total.
        PlayerPrefs.SetInt("Earning", 0);
    }

    void Update()
    {
        if (ended)
        {
            return;
        }
        runTime += Time.deltaTime;

        if (gameOver)
        {
            EndRun("Crash");
        }
        else if (isGameCompleted)
        {
            EndRun("LevelCompleted");
        }
        else if (!IsComplete && runTime >= levelTime)
        {
            EndRun("TimeUp");
        }
    }

    void EndRun(string result)
    {
        ended = true;
        PlayerPrefs.SetString("GameOver", result);
        PlayerPrefs.SetInt("Time", (int)runTime);
        LoadingManager.instance.LoadLevel("GameOver");
    }
}
