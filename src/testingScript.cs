using UnityEngine;

/// <summary>
/// Logs the name of every collider this object bumps into.
/// </summary>
public class testingScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter(Collision other)
    {
        print(other.collider.name);
    }
}
