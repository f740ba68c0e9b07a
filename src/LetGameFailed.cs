/*
 * Counts collisions with objects tagged "Lugage". From the fourth one on, it hides the controls
 * panel and springs the fail panel to the centre. It then sets the UI manager's game-over flag 2.5
 * seconds later.
 */
using UnityEngine;

public class LetGameFailed : MonoBehaviour
{
    int count;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter(Collision other )
    {
        if(other.collider.tag == "Lugage"){
            count++;
            // count > 3 first holds on the fourth hit. The delayed call ignores time scale, so the
            // 2.5 seconds pass in real time.
            if(count > 3){
                    UIManager.instance.controls.GetComponent<CanvasGroup>().alpha = 0;
                    UIManager.instance.controls.GetComponent<CanvasGroup>().blocksRaycasts = false;

                LeanTween.move(UIManager.instance.gameFailed.GetComponent<RectTransform>(), new Vector3(0, 0, 0), 1f).setIgnoreTimeScale(true).setEaseSpring();
                LeanTween.delayedCall(2.5f, GameFailed).setIgnoreTimeScale(true);
            }
        }
    }
    void GameFailed()
    {


        UIManager.instance.gameOver = true;


    }
}
