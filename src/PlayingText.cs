/*
 * Reveals one message letter by letter, choosing it by the current mission number each time the
 * object is enabled. OnEnable resets the text, forces letterPause to 0.1 and starts a coroutine
 * that appends one character per pause. Update copies the growing string into myText and, when
 * rewardText is set, shows that mission's cash reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


    public class PlayingText : MonoBehaviour
    {
        public string[] message;
        public Text rewardText;

        private string currentWord;
        public float letterPause;

        public Text myText;
        int i;

        void Start()
        {

        }
        private void OnEnable()
        {
        
        letterPause = 0.1f;
        currentWord = "";
        i = CustomGameManager.currentMissionNumber;
        StartCoroutine(TypeText());
    }


        // Update is called once per frame
        void Update()
        {
            myText.text = currentWord;
            if (rewardText != null)
            {
                rewardText.text = "$" + CustomGameManager.Instance.MissionCash[CustomGameManager.currentMissionNumber].ToString();
            }
        }

        IEnumerator TypeText()
        {
            print("TypeText Called");
            foreach (char letter in message[i].ToCharArray())
            {
                yield return new WaitForSeconds(letterPause);
                currentWord += letter;
            }
            yield return 0;
        }

    }
