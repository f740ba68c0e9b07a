using UnityEngine;

public class RayCastController : MonoBehaviour
{
    RaycastHit hit;

    Ray myRay;
    /// <summary>
    /// Static, so it is shared by all instances; it is reset in Start and set on water contact.
    /// </summary>
    public static bool isCollide;
    bool isFailed;
    // Start is called before the first frame update
    void Start()
    {
        isCollide = false;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 up = transform.TransformDirection(Vector3.up);

         // The ray runs 2 units along local down. With no ground within that distance, time slows
         // to 0.2 and the fail panel shows, once a run. The tween and the delay ignore time scale,
         // so they run at normal speed.
         if(Physics.Raycast(transform.position, -up, out hit, 2f))
        {
        
            Debug.DrawLine(transform.position, hit.point, Color.red);
       
        }

        else if (!isFailed){
             isFailed = true;
             Time.timeScale = 0.2f;

             UIManager.instance.controls.GetComponent<CanvasGroup>().alpha = 0;
                    UIManager.instance.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;

              LeanTween.move(UIManager.instance.gameFailed.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 1f).setIgnoreTimeScale(true).setEaseSpring();
                LeanTween.delayedCall(2.5f, GameFailed).setIgnoreTimeScale(true);
 
        }
    }
    void GameComplete()
    {
        UIManager.instance.isGameCompleted = true;
    }

    void OnTriggerEnter(Collider other) 
    {
        if(other.GetComponent<Collider>().tag == "Water")
        {
            isCollide = true;

            // The RCC camera is turned off so it stops following the truck into the water.
            Camera.main.GetComponentInParent<RCC_Camera>().enabled = false;
            UIManager.instance.controls.GetComponent<CanvasGroup>().alpha = 0;
                    UIManager.instance.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;

              LeanTween.move(UIManager.instance.gameFailed.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 1f).setIgnoreTimeScale(true).setEaseSpring();
                LeanTween.delayedCall(2.5f, GameFailed).setIgnoreTimeScale(true);
        }
    }

     void GameFailed()
    {


        UIManager.instance.gameOver = true;


    }
}
