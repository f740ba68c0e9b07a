using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Typing1 : MonoBehaviour
{
    public float letterPause = 0.02f;

    // Types the message into this object's Text one letter at a time, after the delay; a new
    // message replaces one still being typed.
    public void Typer(string message, float delay)
    {
        StopAllCoroutines();
        StartCoroutine(TypeText(message, delay));
    }

    IEnumerator TypeText(string message, float delay)
    {
        Text textComp = GetComponent<Text>();
        textComp.text = string.Empty;
        yield return new WaitForSecondsRealtime(delay);
        foreach (char letter in message)
        {
            textComp.text += letter;
            yield return new WaitForSecondsRealtime(letterPause);
        }
    }
}
