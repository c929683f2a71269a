using UnityEngine;

public class CameraMovement : MonoBehaviour {

    public GameObject cam;
    private float startX, startY, startZ, startAngleX, startAngleY, startAngleZ;
    private int speed;
    public bool a, b, c, d;
    private float step;
    // Use this for initialization
    void Start () {
        speed = 3;
        startX = cam.transform.localPosition.x;
        startY = cam.transform.localPosition.y;
        startZ = cam.transform.localPosition.z;
        // The starting tilt, as the Euler angles that are later passed to Quaternion.Euler.
        startAngleX = cam.transform.eulerAngles.x;
        startAngleY = cam.transform.eulerAngles.y;
        startAngleZ = cam.transform.eulerAngles.z;
        
    }
	private void Update()
    {
        if (a == false)
        {
            // Moves at 3 units per second whatever the frame rate.
            step = speed * Time.deltaTime;
            
            cam.transform.position = Vector3.MoveTowards(cam.transform.position, new Vector3(276.5f, startY, startZ), step);
            // Exact Vector3 equality works here because MoveTowards returns the target itself once
            // the step reaches it.
            if(cam.transform.position == new Vector3(276.5f, startY, startZ))
            {
                a = true;
            }
        }
        // The tour runs as flags a, b, c and d, each leg switching on the next one; each leg's
        // block runs only until the next leg has begun.
        if (a == true && b == false)
        {
            cam.transform.rotation = Quaternion.Euler(startAngleX, 180, startAngleZ);
            b = true;
        }
        if (b == true && c == false)
        {
            step = speed * Time.deltaTime;
            cam.transform.position = Vector3.MoveTowards(cam.transform.position, new Vector3(276.5f, startY, -161.25f), step);
            if (cam.transform.position == new Vector3(276.5f, startY, -161.25f))
            {
                c = true;
            }
        }
        if (c == true)
        {
            cam.transform.rotation = Quaternion.Euler(startAngleX, 270, startAngleZ);
            d = true;
        }
        if (d == true)
        {
            step = speed * Time.deltaTime;
            cam.transform.position = Vector3.MoveTowards(cam.transform.position, new Vector3(-17.27f, startY, -161.25f), step);
            // The reset fires when the camera reaches this leg's target.
            if (cam.transform.position == new Vector3(-17.27f, startY, -161.25f))
            {
                a = false;
                b = false;
                c = false;
                d = false;

                cam.transform.rotation = Quaternion.Euler(0, 90, 0);
                cam.transform.position = new Vector3(-17.27f, -7.23f, 114.51f);
            }
        }
        
        
    }

    public void Btn_ResetCamera()
    {
        a = false;
        b = false;
        c = false;
        d = false;
        
    }
}
