using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Contains only empty lifecycle methods.
/// </summary>
public class UILoadingScreen : MonoBehaviour {
	// Use this for initialization
	void Awake () {
	
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
