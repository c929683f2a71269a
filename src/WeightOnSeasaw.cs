using UnityEngine;

/// <summary>
/// Each weight object carries this script. Its behaviour is picked by the object's name, so the
/// names must be exactly "10kg" to "100kg".
/// </summary>
public class WeightOnSeasaw : MonoBehaviour {

	public AudioClip[] AudioClipArr_Weights; //Grab, letgo.

	/// <summary>
	/// kk1..kk10 each mark whether the matching weight is lifted. Only the flag for this object's
	/// own name ever changes.
	/// </summary>
	bool kk1=false;
	bool kk2=false;
	bool kk3=false;
	bool kk4=false;
	bool kk5=false;
	bool kk6=false;
	bool kk7=false;
	bool kk8=false;
	bool kk9=false;
	bool kk10=false;
	
	void Start () 
	{
		UsedOrNot ();
	}

	void UsedOrNot()
	{
		kk1 = false;
		kk2 = false;
		kk3 = false;
		kk4 = false;
		kk5 = false;
		kk6 = false;
		kk7 = false;
		kk8 = false;
		kk9 = false;
		kk10 = false;
	}

	void OnMouseDown()
	{
		// Clicks are ignored once the game state is "OVER" or "STOPPED".
		if (SeeSawControlls.GAME != "OVER" && SeeSawControlls.GAME  != "STOPPED") {
				if (gameObject.name == "10kg" && kk1 != true) {
						// Every weight is lifted to the same spot (1.435, 8, -15), and its
						// rotation is left unchanged.
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk1 = true;
						PlaySound (0);
				} else if (gameObject.name == "10kg" && kk1 == true) {
						// Putting a weight back resets its rotation to (270, 0, 0). It then
						// returns to its own rest slot, and these slots must match those in
						// WeightsPositionReset.
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.1f, -5.73f);
						kk1 = false;
						PlaySound (1);
				} else if (gameObject.name == "20kg" && kk2 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk2 = true;
						PlaySound (0);
				} else if (gameObject.name == "20kg" && kk2 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.11f, -6.57f);
						kk2 = false;
						PlaySound (1);
				} else if (gameObject.name == "30kg" && kk3 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk3 = true;
						PlaySound (0);
				} else if (gameObject.name == "30kg" && kk3 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.15f, -7.41f);
						kk3 = false;
						PlaySound (1);
				} else if (gameObject.name == "40kg" && kk4 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk4 = true;
						PlaySound (0);
				} else if (gameObject.name == "40kg" && kk4 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.2f, -8.24f);
						kk4 = false;
						PlaySound (1);
				} else if (gameObject.name == "50kg" && kk5 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk5 = true;
						PlaySound (0);
				} else if (gameObject.name == "50kg" && kk5 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.22f, -9.15f);
						kk5 = false;
						PlaySound (1);
				} else if (gameObject.name == "60kg" && kk6 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk6 = true;
						PlaySound (0);
				} else if (gameObject.name == "60kg" && kk6 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.28f, -10.07f);
						kk6 = false;
						PlaySound (1);
				} else if (gameObject.name == "70kg" && kk7 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk7 = true;
						PlaySound (0);
				} else if (gameObject.name == "70kg" && kk7 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.31f, -11.07f);
						kk7 = false;
						PlaySound (1);
				} else if (gameObject.name == "80kg" && kk8 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk8 = true;
						PlaySound (0);
				} else if (gameObject.name == "80kg" && kk8 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.33f, -12.23f);
						kk8 = false;
						PlaySound (1);
				} else if (gameObject.name == "90kg" && kk9 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk9 = true;
						PlaySound (0);
				} else if (gameObject.name == "90kg" && kk9 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.39f, -13.42f);
						kk9 = false;
						PlaySound (1);
				} else if (gameObject.name == "100kg" && kk10 != true) {
						transform.localPosition = new Vector3 (1.435f, 8, -15);
						kk10 = true;
						PlaySound (0);
				} else if (gameObject.name == "100kg" && kk10 == true) {
						transform.localRotation = Quaternion.Euler (270, 0, 0);
						transform.localPosition = new Vector3 (0.01f, 1.42f, -14.77f);
						kk10 = false;
						PlaySound (1);
				}
		}
	}

	/// <summary>
	/// Returns all ten weights to their slots and clears the flags, so the next click lifts each
	/// one again.
	/// </summary>
	public void Init()
	{
		WeightsPositionReset ();
		UsedOrNot ();
	}

	/// <summary>
	/// Looks up every weight by name. If any one is missing, Find returns null and the assignment
	/// throws. Rotation is not reset here.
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
	/// The index picks from AudioClipArr_Weights, where 0 is grab and 1 is let go. The array needs
	/// at least two clips.
	/// </summary>
	public void PlaySound(int i)
	{	
		GetComponent<AudioSource>().clip=AudioClipArr_Weights[i];
		GetComponent<AudioSource>().Play();
	}

}
