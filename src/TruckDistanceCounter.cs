/*
 * Handles the truck's trigger pickups and markers. "Cash" objects are hidden and add 50 to a
 * per-run earning shown on the UI, while "Patrol" objects are only hidden. Reaching "EndPoint"
 * saves the earning, shows the completion panel and, after 1.5 and then 2.5 more seconds, freezes
 * the rigidbody and flags the game complete. "IsCave" and "IsCaveOut" switch the rain and the
 * camera height.
 */
using UnityEngine;

public class TruckDistanceCounter : MonoBehaviour
{
    private int earning;

    // Start is called before the first frame update
    void Start()
    {
        earning = 0;
        UIManager.instance.earningText.text = "$ " + earning;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.GetComponent<Collider>().tag == "Cash")
        {
            other.gameObject.SetActive(false);
            // For example, three cash pickups give 150; earning starts at 0 in Start and is saved
            // only at EndPoint.
            earning += 50;
            UIManager.instance.earningText.text = "$ " + earning;
            
        }

        else if(other.GetComponent<Collider>().tag == "Patrol")
        {
           other.gameObject.SetActive(false);
        }

        else if(other.GetComponent<Collider>().tag == "EndPoint")
        {
            UIManager.instance.IsComplete = true;

            // Saved under "Earning", a key separate from the "TotalEarning" that the menus
            // display.
            PlayerPrefs.SetInt("Earning" , earning);
           other.transform.GetChild(0).gameObject.SetActive(true);

                LeanTween.move(UIManager.instance.gameCompleted.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 1f).setIgnoreTimeScale(true).setEaseSpring();
                LeanTween.delayedCall(1.5f, GameCompleteTasks).setIgnoreTimeScale(true);
        }
        else if(other.GetComponent<Collider>().tag == "IsCave")
        {
            // Inside a cave the rain is off and the camera sits at height 5; leaving restores the
            // rain and height 7.
            GamePlayManager.instance.rain.SetActive(false);
            Camera.main.GetComponentInParent<RCC_Camera>().TPSHeight = 5;
        }

        else if(other.GetComponent<Collider>().tag == "IsCaveOut")
        {
            GamePlayManager.instance.rain.SetActive(true);
            Camera.main.GetComponentInParent<RCC_Camera>().TPSHeight = 7;
        }
    }

    void GameCompleteTasks()
    {
         // The kinematic rigidbody stops physics moving the truck; the completion flag follows 2.5
         // seconds later, 4 seconds after EndPoint in all.
         this.GetComponent<Rigidbody>().isKinematic = true;
        LeanTween.delayedCall(2.5f, GameComplete).setIgnoreTimeScale(true);
    }

    void GameComplete()
    {
        UIManager.instance.isGameCompleted = true;
    }
}
