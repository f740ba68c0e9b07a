// Stand-in for Realistic Car Controller, the asset-store vehicle physics: only the values that the
// game reads and writes. The example host sets the speed and moves the truck.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
}

public class RCC_Camera : MonoBehaviour
{
    public float TPSHeight;
}
