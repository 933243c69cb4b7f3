using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Only the serialized button references exist here, with no wiring.
/// </summary>
public class UIShopScreen : MonoBehaviour {

	[SerializeField]
	private Button btn_;
	
	[SerializeField]
	private Button btn_Back;

	// Use this for initialization
	void Awake () {

	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
