using UnityEngine;

public class bubbleEffect : MonoBehaviour
{
    public float size = 0.1f;

    protected virtual float Speed => 4f;

    // While enabled, the object's scale pulses around 1.
    void Update()
    {
        float scale = 1 + Mathf.Sin(Time.time * Speed) * size;
        transform.localScale = new Vector3(scale, scale, 1);
    }
}
