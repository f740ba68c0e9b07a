/*
 * Truck image slides to the origin over 5 seconds while the pointer is held on this UI element and
 * the car controller found at Start is moving. Releasing the pointer, or the car's speed falling
 * to 2 or below while held, cancels that tween.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MoveTruck : MonoBehaviour , IPointerDownHandler , IPointerUpHandler
{

    public bool pressing;
    public Image truckImage;

    private int id;
    RCC_CarControllerV3 carcontroller;
    // Start is called before the first frame update
    void Start()
    {
        carcontroller = FindObjectOfType<RCC_CarControllerV3>();
    }

    void Update()
    {
        if(pressing)
        {
            

            if(carcontroller.speed <= 2)
            {
                 LeanTween.cancel(id);
            }

        }

        else if(!pressing)
        {
        }
    }

    public void OnPointerDown(PointerEventData eventData) 
	{
		pressing = true;

        if(carcontroller.speed > 0)
        {
          // The tween id is kept so Update and OnPointerUp can cancel it; at speed 0 no tween
          // starts.
          id =   LeanTween.move(truckImage.GetComponent<RectTransform>(),Vector3.zero, 5f).id;
        }
	}

	public void OnPointerUp(PointerEventData eventData) 
	{
        pressing = false;

        LeanTween.cancel(id);
	}
}
