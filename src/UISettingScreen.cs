/*
 * Settings screen for sound and music. Each setting is stored in prefs as an integer where 0 means
 * on. A toggle flips the stored value and re-runs InitScreen, which sets the button sprites and
 * the camera's audio from the stored values.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Events;

public class UISettingScreen : MonoBehaviour {
	[SerializeField]
	private Button btn_SoundToggle;
	
	[SerializeField]
	private Button btn_MusicToggle;
	
	[SerializeField]
	private Button btn_Back;
	
	[SerializeField]
	private Sprite sprite_On;
	
	[SerializeField]
	private Sprite sprite_Off;

	[SerializeField]
	private Slider sldr_Sensitivity;

	// Use this for initialization
	void Awake () {
		btn_SoundToggle.onClick.AddListener (OnSoundToggle);
		btn_MusicToggle.onClick.AddListener (OnMusicToggle);
		btn_Back.onClick.AddListener (OnBack);
	}

	void Start () {
		InitScreen ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void InitScreen() {

		// Unsaved keys read as 0, so both settings start on. Every audio change goes to the
		// AudioSource on the Camera that FindObjectOfType finds, so an active camera with an
		// AudioSource must exist.
		int soundToggle = GameConfiguration.GetIntegerPrefsValue (GameConfiguration.gameSoundKey);
		int musicToggle = GameConfiguration.GetIntegerPrefsValue (GameConfiguration.gameMusicKey);

		if (soundToggle.Equals (0)) {
			btn_SoundToggle.GetComponent<Image>().sprite = sprite_On;
			// Sound and music both drive the same camera AudioSource. Either switch off mutes it;
			// sound on unmutes it, and music on then leaves the mute as sound set it.
			FindObjectOfType<Camera>().GetComponent<AudioSource>().volume = 1f;
			FindObjectOfType<Camera>().GetComponent<AudioSource>().mute = false;
		} else {
			btn_SoundToggle.GetComponent<Image>().sprite = sprite_Off;
			FindObjectOfType<Camera>().GetComponent<AudioSource>().mute = true;
		}

		if (musicToggle.Equals (0)) {
			btn_MusicToggle.GetComponent<Image>().sprite = sprite_On;
			FindObjectOfType<Camera>().GetComponent<AudioSource>().volume = 1f;
		} else {
			btn_MusicToggle.GetComponent<Image>().sprite = sprite_Off;
			FindObjectOfType<Camera>().GetComponent<AudioSource>().mute = true;
		}
	}

	void OnSoundToggle() {
		// For example, sound stored as 0 becomes 1, so InitScreen shows sprite_Off and mutes the
		// audio.
		if (GameConfiguration.GetIntegerPrefsValue (GameConfiguration.gameSoundKey).Equals (0)) {
			GameConfiguration.SetIntegerPrefsValue (GameConfiguration.gameSoundKey, 1);
		} else {
			GameConfiguration.SetIntegerPrefsValue (GameConfiguration.gameSoundKey, 0);
		}

		InitScreen ();
	}

	void OnMusicToggle() {
		// For example, with sound on and music switched off, the sound branch unmutes the audio
		// and the music branch then mutes it again, so the camera stays silent.
		if (GameConfiguration.GetIntegerPrefsValue (GameConfiguration.gameMusicKey).Equals (0)) {
			GameConfiguration.SetIntegerPrefsValue (GameConfiguration.gameMusicKey, 1);
		} else {
			GameConfiguration.SetIntegerPrefsValue (GameConfiguration.gameMusicKey, 0);
		}
				
		InitScreen ();
	}

	void OnBack() {
	
	}
}
