/*
 * Keeps background music muted or playing according to the saved PlayMusics flag, and shows the on
 * or off button object that matches.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

    public AudioSource Audios;
    public AudioSource mysource;

    public GameObject on;
    public GameObject off;

    // Use this for initialization
    void Start () {

        // GetInt returns 0 for a missing key, so the first run stores Initialized and turns music
        // on.
        if (PlayerPrefs.GetInt("Initialized") == 0)
        {
            PlayerPrefs.SetInt("Initialized", 1);
            PlayerPrefs.SetInt("PlayMusics", 1);
            

            
        }

       
            // The object named on is shown while music is muted, as the control that turns it back
            // on; Start mutes this object's own AudioSource, while MusicOn and MusicOff mute
            // mysource.
            if (PlayerPrefs.GetInt("PlayMusics") == 0)
            {
                off.SetActive(false);
                on.SetActive(true);
                GetComponent<AudioSource>().mute = true;
            }
            else
            {
                on.SetActive(false);
                off.SetActive(true);
                GetComponent<AudioSource>().mute = false;
            }

    }
	
	// Update is called once per frame
	void Update () {


		
	}




    public void MusicOn()
    {
        on.SetActive(false);
        off.SetActive(true);
        mysource.mute = false;
        PlayerPrefs.SetInt("PlayMusics", 1);
    }


    public void MusicOff()
    {
        on.SetActive(true);
        off.SetActive(false);
        mysource.mute = true;
        PlayerPrefs.SetInt("PlayMusics", 0);
        print(" Off Function Occured");
    }





}
