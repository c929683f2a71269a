using UnityEngine;

public class MerryGoRound : MonoBehaviour {

    public GameObject MGR_Circle;
    private float xx, yy, zz;
    // Use this for initialization
    void Start () {
 
        // The placed orientation, as the Euler angles that Update passes to Quaternion.Euler.
        xx = MGR_Circle.transform.eulerAngles.x;
        yy = MGR_Circle.transform.eulerAngles.y;
        zz = MGR_Circle.transform.eulerAngles.z;
    }
	
	// Update is called once per frame
	void Update () {

        // Adds 2 degrees per frame, so the spin speed depends on the frame rate.
        xx += 2f;
        MGR_Circle.transform.rotation = Quaternion.Euler(xx, yy, zz); 
    }
}
