using UnityEngine;

public class MerryGoRound : MonoBehaviour {

    public GameObject MGR_Circle;
    private float angleX, angleY, angleZ;
    // Use this for initialization
    void Start () {
 
        // The placed orientation, as the Euler angles that Update passes to Quaternion.Euler.
        angleX = MGR_Circle.transform.eulerAngles.x;
        angleY = MGR_Circle.transform.eulerAngles.y;
        angleZ = MGR_Circle.transform.eulerAngles.z;
    }
	
	// Update is called once per frame
	void Update () {

        // Adds 2 degrees per frame, so the spin speed depends on the frame rate.
        angleX += 2f;
        MGR_Circle.transform.rotation = Quaternion.Euler(angleX, angleY, angleZ); 
    }
}
