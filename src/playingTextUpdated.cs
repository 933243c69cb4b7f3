/*
 * Types message[i] into a UI Text one letter every letterPause seconds. A coroutine grows
 * currentWord, and Update copies it to the Text every frame. Since i is set only in Start,
 * message[0] is the string typed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playingTextUpdated : MonoBehaviour
{
    private int i;
    public string[] message;
    private string currentWord;
    public float letterPause;
    public Text myText;
    // Start is called before the first frame update
    void Start()
    {
        i = 0;
        StartCoroutine(TypeText());
    }

    // Update is called once per frame
    void Update()
    {
        myText.text = currentWord;
    }

    IEnumerator TypeText()
    {
        print("TypeText Called");
        foreach (char letter in message[i].ToCharArray())
        {
            yield return new WaitForSeconds(letterPause);
            // currentWord starts null, and appending a char to null gives just that char. With
            // letterPause 0.5 and "Hi", the text is "H" at 0.5 s and "Hi" at 1 s.
            currentWord += letter;

            if (currentWord.Length == message[i].Length)
            {
                
                
            }
            
        }
        yield return 0;
    }
}
