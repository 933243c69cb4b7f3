using UnityEngine;

public class UIBlinkingEffect : MonoBehaviour
{
    public GameObject AlertObj;
    void OnEnable()
    {
        // The target is 1.2 times the scale at enable time, and the tween repeats 50 times at 0.5
        // seconds each. Every enable starts a new tween.
        LeanTween.scale(AlertObj, AlertObj.transform.localScale * 1.2f, 0.5f).setRepeat(50).setEaseInElastic();
    }

    void Update()
    {

    }
    
}
