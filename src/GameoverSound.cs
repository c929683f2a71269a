/*
 * Plays GameoverAudio the first frame SeeSawControlls.GAME reads "OVER".
 */
using UnityEngine;

public class GameoverSound : MonoBehaviour {
    public AudioClip GameoverAudio;
    private int timesPlayed = 0;

    // Update is called once per frame
    void Update () {

        if (SeeSawControlls.GAME == "OVER" && timesPlayed == 0)
        {
            GetComponent<AudioSource>().clip = GameoverAudio;
            GetComponent<AudioSource>().Play();
            // timesPlayed stays above zero from here on, so later frames never replay the sound.
            timesPlayed += 1;
        }

    }
}
