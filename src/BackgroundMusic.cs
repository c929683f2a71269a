/*
 * Pauses BGAudio on the attached AudioSource while SeeSawControlls.GAME is "OVER" or "STOPPED",
 * and otherwise keeps it playing.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

    public AudioClip BGAudio;

    void Update () {

        if (SeeSawControlls.GAME == "OVER" || SeeSawControlls.GAME == "STOPPED")
        {
            GetComponent<AudioSource>().clip = BGAudio;
            GetComponent<AudioSource>().Pause();
        }
        else
        {
            // Without this check, Play would restart the clip each frame.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = BGAudio;
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
