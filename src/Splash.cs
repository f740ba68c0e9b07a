/*
 * Resets "IsNight" to 0 on every launch, so night mode is locked again. After 4 real-time seconds
 * it asks LoadingManager to load MainMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("IsNight" , 0);
        StartCoroutine(waitforLoad());
    }

    IEnumerator waitforLoad()
    {
        yield return new WaitForSecondsRealtime(4f);
         LoadingManager.instance.LoadLevel("MainMenu");
    }
}
