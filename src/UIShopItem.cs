using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIShopItem : MonoBehaviour {
	/// <summary>
	/// Public parameterless constructor on a MonoBehaviour.
	/// </summary>
	public UIShopItem() {}

	// Use this for initialization
	void Awake () {
	
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
