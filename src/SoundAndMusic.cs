/*
 * Keeps sound and music preferences in PlayerPrefs as "True" or "False" strings under "SoundOn"
 * and "MusicOn", and mirrors them in the scene. Start reads each key once: an empty value counts
 * as a first run and is stored as "True"; a stored "True" or "False" sets the global listener
 * volume to 1 or 0, or unpauses or pauses the AudioSource on GO, and shows one object of each
 * pair. The four public methods apply one setting at a time and save at once, so the next Start
 * restores it.
 */
using UnityEngine;

public class SoundAndMusic : MonoBehaviour {
	public GameObject GO;//Music Source.
	public GameObject sy;//Sound Yes
	public GameObject sn;//Sound No
	public GameObject my;//Music Yes
	public GameObject mn;//Music No

	public void Start () {
		// GetString returns an empty string for a key never written, which is how a first run is
		// detected.
		if (PlayerPrefs.GetString ("SoundOn") == string.Empty) {	
						//Yes first time, let's turn the sound on.
						PlayerPrefs.SetString ("SoundOn", "True");
						sy.SetActive (true);
						sn.SetActive (false);
				}
				else if (PlayerPrefs.GetString ("SoundOn") == "True") {
						//Sound is on.
						PlayerPrefs.SetString ("SoundOn", "True");
						PlayerPrefs.Save ();
						// AudioListener.volume is global, so 0 silences every source in the scene,
						// music included.
						AudioListener.volume = 1;
						sy.SetActive (true);
                        sn.SetActive (false);
				}
				else if (PlayerPrefs.GetString ("SoundOn") == "False") {
						//Sound is off.
						PlayerPrefs.SetString ("SoundOn", "False");
						PlayerPrefs.Save ();
						AudioListener.volume = 0;
						sy.SetActive (false);
						sn.SetActive (true);
				}
				// Music is checked independently of sound, so the two settings can differ.
				if (PlayerPrefs.GetString ("MusicOn") == string.Empty) {	
						//Yes first time, let's turn the music on.
						PlayerPrefs.SetString ("MusicOn", "True");
						my.SetActive (true);
						mn.SetActive (false);
				}
				else if (PlayerPrefs.GetString ("MusicOn") == "True") {
						//Music is on.
						PlayerPrefs.SetString ("MusicOn", "True");
						PlayerPrefs.Save ();
						// GO must carry an AudioSource; otherwise GetComponent returns null and
						// this call throws.
						GO.GetComponent<AudioSource>().UnPause();
						my.SetActive (true);
						mn.SetActive (false);
				}
				else if (PlayerPrefs.GetString ("MusicOn") == "False") {
						//Music is off.
						PlayerPrefs.SetString ("MusicOn", "False");
						PlayerPrefs.Save ();
						GO.GetComponent<AudioSource>().Pause();
						my.SetActive(false);
						mn.SetActive(true);
				}	
	}
	/// <summary>
	/// Each toggle updates the objects, the audio and the stored key together, keeping them in step
	/// with what Start would restore.
	/// </summary>
	public void SoundOn()
	{
		sy.SetActive (true);
		sn.SetActive (false);
		AudioListener.volume = 1;
		PlayerPrefs.SetString ("SoundOn", "True");
		PlayerPrefs.Save ();
	}
	public void SoundOff()
	{
		sy.SetActive (false);
		sn.SetActive (true);
		AudioListener.volume = 0;
		PlayerPrefs.SetString ("SoundOn", "False");
		PlayerPrefs.Save ();
	}
	public void MusicOn()
	{
		my.SetActive (true);
		mn.SetActive (false);
		GO.GetComponent<AudioSource>().UnPause();
		PlayerPrefs.SetString ("MusicOn", "True");
		PlayerPrefs.Save ();
		
	}
	public void MusicOff()
	{
		my.SetActive (false);
		mn.SetActive (true);
		GO.GetComponent<AudioSource>().Pause();
		PlayerPrefs.SetString ("MusicOn", "False");
		PlayerPrefs.Save ();
	}
}
