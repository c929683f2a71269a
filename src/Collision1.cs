/*
 * When this object touches the object named "Environment_terrain", calls Revoke and then
 * SeeSawCollision on GO's SeeSawControlls component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collision1 : MonoBehaviour {
    public GameObject GO;
   
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.name == "Environment_terrain")
        {
            GO.GetComponent<SeeSawControlls>().Revoke();
            GO.GetComponent<SeeSawControlls>().SeeSawCollision();
        }
    }
}
