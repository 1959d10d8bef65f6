/*
 * Moves this traffic car along its local negative z axis at speed units per second each physics
 * step, and spins every wheel transform about x by twice wheelTurnSpeed per step.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficCar6 : MonoBehaviour{

    public Transform[] wheels;
    public float wheelTurnSpeed;

    void Start()
    {
    
    }

public GameObject RightRayObj;
	public GameObject LeftRayObj;

    void FixedUpdate()
    {
 
        transform.Translate(0, 0, -speed*Time.deltaTime);
        foreach (Transform tire in wheels)
        {
            tire.Rotate(wheelTurnSpeed*2, 0, 0);
        }
    }
    public int speed = 10;
}
