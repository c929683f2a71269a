/*
 * Makes a clicked weight switch between a lifted position and its own resting slot on the seesaw,
 * with a sound for each move. OnMouseDown checks the static SeeSawControlls.GAME, then picks the
 * branch matching gameObject.name ("10kg" to "100kg") and that name's flag. Lifting moves the
 * weight to one shared spot and plays clip 0; putting back resets its rotation, moves it to its
 * slot and plays clip 1. Init puts all ten weights back to their slots by name and clears the
 * flags of the component it is called on.
 */
using UnityEngine;

public class WeightOnSeasaw : MonoBehaviour {

	/// <summary>
	/// PlaySound uses index 0 and 1, so the array needs at least two clips or it throws
	/// IndexOutOfRangeException.
	/// </summary>
	public AudioClip[] AudioClipArr_Weights; //Grab, letgo.

	/// <summary>
	/// Each flag marks whether the weight of that name is lifted. Only the flag for this object's own
	/// name ever changes.
	/// </summary>
	bool lifted10kg=false;
	bool lifted20kg=false;
	bool lifted30kg=false;
	bool lifted40kg=false;
	bool lifted50kg=false;
	bool lifted60kg=false;
	bool lifted70kg=false;
	bool lifted80kg=false;
	bool lifted90kg=false;
	bool lifted100kg=false;
	
	void Start () 
	{
		ClearLiftedFlags ();
	}

	/// <summary>
	/// Called by Start and by Init so every weight is treated as resting.
	/// </summary>
	void ClearLiftedFlags()
	{
		lifted10kg = false;
		lifted20kg = false;
		lifted30kg = false;
		lifted40kg = false;
		lifted50kg = false;
		lifted60kg = false;
		lifted70kg = false;
		lifted80kg = false;
		lifted90kg = false;
		lifted100kg = false;
	}

	void OnMouseDown()
	{
		// Clicks do nothing while GAME is "OVER" or "STOPPED"; any other value, null included,
		// lets them through.
		if (SeeSawControlls.GAME != "OVER" && SeeSawControlls.GAME  != "STOPPED") {
				// Example: a click on "30kg" with its flag false fails the first four tests, lifts
				// to (1.435, 8, -15), sets the flag and plays clip 0; the next click matches the
				// put-back branch. A name outside the ten matches nothing, so the click has no
				// effect.
				if (gameObject.name == "10kg" && lifted10kg != true) {
						// All ten weights lift to this same local position; their rotation is left
						// unchanged.
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted10kg = true;
						PlaySound (0);
				} else if (gameObject.name == "10kg" && lifted10kg == true) {
						// Putting back sets a fixed rotation as well as position.
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						// This slot must match the "10kg" line in WeightsPositionReset so a reset
						// and a put-back place the weight alike.
						transform.localPosition = new Vector3 (0.01f, 1.1f, -5.73f);
						lifted10kg = false;
						PlaySound (1);
				} else if (gameObject.name == "20kg" && lifted20kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted20kg = true;
						PlaySound (0);
				} else if (gameObject.name == "20kg" && lifted20kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.11f, -6.57f);
						lifted20kg = false;
						PlaySound (1);
				} else if (gameObject.name == "30kg" && lifted30kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted30kg = true;
						PlaySound (0);
				} else if (gameObject.name == "30kg" && lifted30kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.15f, -7.41f);
						lifted30kg = false;
						PlaySound (1);
				} else if (gameObject.name == "40kg" && lifted40kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted40kg = true;
						PlaySound (0);
				} else if (gameObject.name == "40kg" && lifted40kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.2f, -8.24f);
						lifted40kg = false;
						PlaySound (1);
				} else if (gameObject.name == "50kg" && lifted50kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted50kg = true;
						PlaySound (0);
				} else if (gameObject.name == "50kg" && lifted50kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.22f, -9.15f);
						lifted50kg = false;
						PlaySound (1);
				} else if (gameObject.name == "60kg" && lifted60kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted60kg = true;
						PlaySound (0);
				} else if (gameObject.name == "60kg" && lifted60kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.28f, -10.07f);
						lifted60kg = false;
						PlaySound (1);
				} else if (gameObject.name == "70kg" && lifted70kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted70kg = true;
						PlaySound (0);
				} else if (gameObject.name == "70kg" && lifted70kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.31f, -11.07f);
						lifted70kg = false;
						PlaySound (1);
				} else if (gameObject.name == "80kg" && lifted80kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted80kg = true;
						PlaySound (0);
				} else if (gameObject.name == "80kg" && lifted80kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.33f, -12.23f);
						lifted80kg = false;
						PlaySound (1);
				} else if (gameObject.name == "90kg" && lifted90kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted90kg = true;
						PlaySound (0);
				} else if (gameObject.name == "90kg" && lifted90kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.39f, -13.42f);
						lifted90kg = false;
						PlaySound (1);
				} else if (gameObject.name == "100kg" && lifted100kg != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						lifted100kg = true;
						PlaySound (0);
				} else if (gameObject.name == "100kg" && lifted100kg == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						// Slots keep x at 0.01 while y rises from 1.1 and z falls from -5.73 to
						// -14.77 as the weight grows.
						transform.localPosition = new Vector3 (0.01f, 1.42f, -14.77f);
						lifted100kg = false;
						PlaySound (1);
				}
		}
	}

	/// <summary>
	/// Moves all ten weights but clears flags only on this component; rotation is not reset here.
	/// </summary>
	public void Init()
	{
		WeightsPositionReset ();
		ClearLiftedFlags ();
	}

	/// <summary>
	/// GameObject.Find only finds active objects; if a named weight is missing or inactive it
	/// returns null and the line throws.
	/// </summary>
	void WeightsPositionReset()
	{
		GameObject.Find ("10kg").transform.localPosition = new Vector3 (0.01f, 1.1f, -5.73f);
		GameObject.Find ("20kg").transform.localPosition = new Vector3 (0.01f, 1.11f, -6.57f);
		GameObject.Find ("30kg").transform.localPosition = new Vector3 (0.01f, 1.15f, -7.41f);
		GameObject.Find ("40kg").transform.localPosition = new Vector3 (0.01f, 1.2f, -8.24f);
		GameObject.Find ("50kg").transform.localPosition = new Vector3 (0.01f, 1.22f, -9.15f);
		GameObject.Find ("60kg").transform.localPosition = new Vector3 (0.01f, 1.28f, -10.07f);
		GameObject.Find ("70kg").transform.localPosition = new Vector3 (0.01f, 1.31f, -11.07f);
		GameObject.Find ("80kg").transform.localPosition = new Vector3 (0.01f, 1.33f, -12.23f);
		GameObject.Find ("90kg").transform.localPosition = new Vector3 (0.01f, 1.39f, -13.42f);
		GameObject.Find ("100kg").transform.localPosition = new Vector3 (0.01f, 1.42f, -14.77f);
	}

	/// <summary>
	/// Play restarts the chosen clip from the start, replacing any clip already playing on this
	/// object's AudioSource.
	/// </summary>
	public void PlaySound(int i)
	{	
		GetComponent<AudioSource>().clip=AudioClipArr_Weights[i];
		GetComponent<AudioSource>().Play();
	}

}
