using UnityEngine;

/// <summary>
/// Scrolls a renderer's main texture vertically forever.
/// </summary>
public class repeatBackground : MonoBehaviour
{
    public Renderer rend;
    public float scrollSpeed = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Background Scrolling
        float offset = Time.time * scrollSpeed;
        // Using material makes a per-renderer material copy; offset grows with Time.time, so 0.5
        // speed gives offset 5 after 10 seconds.
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
    }
}
