using UnityEngine;

public class UIBlinkingEffect : MonoBehaviour
{
    public GameObject AlertObj;
    Vector3 scale;
    void Awake()
    {
        scale = AlertObj.transform.localScale;
    }
    void OnEnable()
    {
        // The target is 1.2 times the alert's first scale, and the tween repeats 50 times at 0.5
        // seconds each. Every enable ends the old tween and starts anew from that scale.
        LeanTween.cancel(AlertObj);
        AlertObj.transform.localScale = scale;
        LeanTween.scale(AlertObj, scale * 1.2f, 0.5f).setRepeat(50).setEaseInElastic();
    }

    void Update()
    {

    }
    
}
