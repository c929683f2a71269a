using UnityEngine;

public class MerryGoRound : MonoBehaviour {

    public GameObject MGR_Circle;
    private float xx, yy, zz;
    // Use this for initialization
    void Start () {
 
        // These are the quaternion's raw components, and they are later used as Euler angles.
        xx = MGR_Circle.transform.rotation.x;
        yy = MGR_Circle.transform.rotation.y;
        zz = MGR_Circle.transform.rotation.z;
    }
	
	// Update is called once per frame
	void Update () {

        // Adds 2 degrees per frame, so the spin speed depends on the frame rate.
        xx += 2f;
        MGR_Circle.transform.rotation = Quaternion.Euler(xx, yy, zz); 
    }
}
